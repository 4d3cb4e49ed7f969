/*
 * Registers AutoMapper maps in both directions between the 0501 versioned terminal application
 * config container and its unversioned counterpart. The forward map leaves the listed unversioned
 * members unmapped. The reverse map skips the container links, cuts the bitmap and writes a fixed
 * flag.
 */
using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Container
{
    public static class TerminalApplicationConfigDataMapping
    {
        /// <summary>
        /// Must run on the expression before a mapper configuration is built from it, or these maps
        /// are absent.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Ignored members are left unset by the map and excluded from AutoMapper's
            // configuration validation.
            mapperCfg
                .CreateMap<DataDictionary.Versioned._0501.Container.TerminalApplicationConfigData, DataDictionary.Unversioned.Container.TerminalApplicationConfigData>()
                .ForMember(x => x.ApplicationConfigurationVersion, opt => opt.Ignore())
                .ForMember(x => x.AsrpDataSupportedFlag, opt => opt.Ignore())
                .ForMember(x => x.CashAdvanceOnlineFlag, opt => opt.Ignore())
                .ForMember(x => x.CashbackOnlineFlag, opt => opt.Ignore())
                .ForMember(x => x.CountryRestrictionBitmap, opt => opt.Ignore())
                .ForMember(x => x.ForcedSignaturePrintingLineFlag, opt => opt.Ignore())
                .ForMember(x => x.InstallmentCapability, opt => opt.Ignore())
                .ForMember(x => x.MagneticStripeLanguage, opt => opt.Ignore())
                .ForMember(x => x.PartialApprovalCapability, opt => opt.Ignore())
                .ForMember(x => x.PrepaidPrintingFlag, opt => opt.Ignore())
                .ForMember(x => x.SupportedAsrpData, opt => opt.Ignore())
                .ForMember(x => x.CashbackAmountRanges, opt => opt.Ignore());

            // Only the first two bitmap elements are kept, so four elements yield two and one
            // stays one; OfflinePINSynchronisationFlag is always 0.
            mapperCfg
                .CreateMap<DataDictionary.Unversioned.Container.TerminalApplicationConfigData, DataDictionary.Versioned._0501.Container.TerminalApplicationConfigData>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.ApplicationTrxFunctionsBitmap, opt => opt.MapFrom(y => y.ApplicationTrxFunctionsBitmap.Take(2).ToArray()))
                .ForMember(x => x.OfflinePINSynchronisationFlag, opt => opt.MapFrom(y => 0));
        }
    }
}
