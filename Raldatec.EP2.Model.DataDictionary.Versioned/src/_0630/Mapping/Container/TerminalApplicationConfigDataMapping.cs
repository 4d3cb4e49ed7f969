/*
 * Registers AutoMapper maps in both directions for terminal application config data. The rules are
 * lopsided: five unversioned members are skipped when mapping from 0630, while the reverse skips
 * only ParentContainer.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    public static class TerminalApplicationConfigDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // These five unversioned members get no value from the 0630 object. They keep their
            // defaults after mapping, and everything else maps by name.
            mapperCfg.CreateMap<Versioned._0630.Container.TerminalApplicationConfigData, Unversioned.Container.TerminalApplicationConfigData>()
                .ForMember(x => x.AsrpDataSupportedFlag, opt => opt.Ignore())
                .ForMember(x => x.CashAdvanceOnlineFlag, opt => opt.Ignore())
                .ForMember(x => x.CountryRestrictionBitmap, opt => opt.Ignore())
                .ForMember(x => x.InstallmentCapability, opt => opt.Ignore())
                .ForMember(x => x.SupportedAsrpData, opt => opt.Ignore());
            // Only ParentContainer is ignored here. Unlike the sibling maps, Ep2Extensions is not
            // skipped, so AutoMapper handles it by name like the other members.
            mapperCfg.CreateMap<Unversioned.Container.TerminalApplicationConfigData, Versioned._0630.Container.TerminalApplicationConfigData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
