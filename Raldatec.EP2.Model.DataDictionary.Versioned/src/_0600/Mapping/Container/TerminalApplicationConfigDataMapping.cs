/*
 * Registers two AutoMapper maps, one in each direction, between the v0600 and unversioned
 * TerminalApplicationConfigData containers. Both go into the configuration expression passed in,
 * so they take effect only once that expression is built into a mapper configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
    /// <summary>
    /// The mapping between the unversioned <see cref="Unversioned.Container.TerminalApplicationConfigData"/> and the v0600 <see cref="Container.TerminalApplicationConfigData"/> container.
    /// </summary>
    public static class TerminalApplicationConfigDataMapping
    {
        /// <summary>
        /// Adds the mapping to the <see cref="MapperConfigurationExpression"/>.
        /// </summary>
        /// <param name="mapperCfg">A reference to the mapper configuration.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // AutoMapper leaves these eight unversioned members untouched instead of matching them
            // by name, and configuration validation does not report them as unmapped.
            mapperCfg.CreateMap<Model.DataDictionary.Versioned._0600.Container.TerminalApplicationConfigData, Model.DataDictionary.Unversioned.Container.TerminalApplicationConfigData>()
                .ForMember(x => x.AsrpDataSupportedFlag, opt => opt.Ignore())
                .ForMember(x => x.CashAdvanceOnlineFlag, opt => opt.Ignore())
                .ForMember(x => x.CountryRestrictionBitmap, opt => opt.Ignore())
                .ForMember(x => x.ForcedSignaturePrintingLineFlag, opt => opt.Ignore())
                .ForMember(x => x.InstallmentCapability, opt => opt.Ignore())
                .ForMember(x => x.MagneticStripeLanguage, opt => opt.Ignore())
                .ForMember(x => x.PartialApprovalCapability, opt => opt.Ignore())
                .ForMember(x => x.SupportedAsrpData, opt => opt.Ignore());

            // Only ParentContainer is ignored in this direction, so the mapper leaves it unset,
            // while every other v0600 member is filled through AutoMapper's name matching.
            mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Container.TerminalApplicationConfigData, Model.DataDictionary.Versioned._0600.Container.TerminalApplicationConfigData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
