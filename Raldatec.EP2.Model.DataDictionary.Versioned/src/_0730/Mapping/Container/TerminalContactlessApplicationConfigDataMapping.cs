/*
 * Registers AutoMapper maps both ways between the versioned and unversioned
 * TerminalContactlessApplicationConfigData. Members with matching names are copied by convention,
 * and each direction ignores its own set of destination members.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    using AutoMapper;
    using AutoMapper.Configuration;

    using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
    using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;

    public static class TerminalContactlessApplicationConfigDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // When mapping into the unversioned type, CountryRestrictionFlag, CashbackOnlineFlag
            // and DefaultAuthorisationAmounts are left unset rather than filled from the source.
            mapperCfg.CreateMap<VersionedContainer.TerminalContactlessApplicationConfigData, UnversionedContainer.TerminalContactlessApplicationConfigData>()
                .ForMember(x => x.CountryRestrictionFlag, opt => opt.Ignore())
                .ForMember(x => x.CashbackOnlineFlag, opt => opt.Ignore())
                .ForMember(x => x.DefaultAuthorisationAmounts, opt => opt.Ignore());

            // Unlike the map above, the reverse direction skips just ParentContainer.
            mapperCfg.CreateMap<UnversionedContainer.TerminalContactlessApplicationConfigData, VersionedContainer.TerminalContactlessApplicationConfigData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
