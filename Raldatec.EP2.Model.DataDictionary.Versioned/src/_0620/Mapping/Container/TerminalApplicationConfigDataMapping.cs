/*
 * Registers both directions of the AutoMapper map for terminal application config data between the
 * unversioned model and the 0620 versioned container. Most of the configuration applies when
 * mapping out of 0620. In that direction six members on the unversioned object are ignored and
 * keep their initial values. Everything else maps by matching names. Mapping back into 0620
 * excludes only the parent link.
 */
using Raldatec.EP2.Common;
using UnversionedConatiner = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public static class TerminalApplicationConfigDataMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // The six ignored members are the magnetic stripe language, the ASRP flag and ASRP
            // data, the cash advance online flag, the country restriction bitmap and the
            // installment capability. None of them is filled from the versioned source.
            mapperCfg
                .CreateMap<VersionedContainer.TerminalApplicationConfigData, UnversionedConatiner.TerminalApplicationConfigData>()
                .ForMember(x => x.MagneticStripeLanguage, opt => opt.Ignore())
                .ForMember(x => x.AsrpDataSupportedFlag, opt => opt.Ignore())
                .ForMember(x => x.CashAdvanceOnlineFlag, opt => opt.Ignore())
                .ForMember(x => x.CountryRestrictionBitmap, opt => opt.Ignore())
                .ForMember(x => x.InstallmentCapability, opt => opt.Ignore())
                .ForMember(x => x.SupportedAsrpData, opt => opt.Ignore());
            
            // Only ParentContainer is excluded here, so it keeps whatever the new versioned object
            // starts with. All other members map by name.
            mapperCfg
                .CreateMap<UnversionedConatiner.TerminalApplicationConfigData, VersionedContainer.TerminalApplicationConfigData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
