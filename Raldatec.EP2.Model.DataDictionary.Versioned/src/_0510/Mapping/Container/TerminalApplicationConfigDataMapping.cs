/*
 * Registers AutoMapper maps in both directions between the 0510 versioned terminal application
 * config container and the unversioned one. The versioned-to-unversioned map leaves the listed
 * unversioned members unset. The reverse map skips the extension and parent-container members,
 * shortens the transaction-functions bitmap and sets the synchronisation flag to zero.
 */
using AutoMapper;
using AutoMapper.Configuration;
using System.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
    public static class TerminalApplicationConfigDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each ignored destination member keeps its default value, and configuration
            // validation does not report it as unmapped.
            mapperCfg.CreateMap<Model.DataDictionary.Versioned._0510.Container.TerminalApplicationConfigData, Model.DataDictionary.Unversioned.Container.TerminalApplicationConfigData>()
                .ForMember(x => x.ApplicationConfigurationVersion, opt => opt.Ignore())
                .ForMember(x => x.AsrpDataSupportedFlag, opt => opt.Ignore())
                .ForMember(x => x.CashAdvanceOnlineFlag, opt =>opt.Ignore())
                .ForMember(x => x.CashbackOnlineFlag, opt => opt.Ignore())
                .ForMember(x => x.CountryRestrictionBitmap, opt => opt.Ignore())
                .ForMember(x => x.ForcedSignaturePrintingLineFlag, opt => opt.Ignore())
                .ForMember(x => x.InstallmentCapability, opt => opt.Ignore())
                .ForMember(x => x.MagneticStripeLanguage, opt => opt.Ignore())
                .ForMember(x => x.PartialApprovalCapability, opt => opt.Ignore())
                .ForMember(x => x.PrepaidPrintingFlag, opt => opt.Ignore())
                .ForMember(x => x.SupportedAsrpData, opt => opt.Ignore())
                .ForMember(x => x.CashbackAmountRanges, opt => opt.Ignore());

            mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Container.TerminalApplicationConfigData, Model.DataDictionary.Versioned._0510.Container.TerminalApplicationConfigData>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.ApplicationTrxFunctionsBitmap, opt => opt.MapFrom(y => y.ApplicationTrxFunctionsBitmap.Take(2).ToArray()))
                .ForMember(x => x.OfflinePINSynchronisationFlag, opt => opt.MapFrom(y => 0));
        }
    }
}
