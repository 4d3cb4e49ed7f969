/*
 * Registers AutoMapper maps in both directions between the versioned 0630 TerminalConfigData
 * container and the unversioned TerminalConfigData container. Most members are carried across
 * under different names, PmsId goes through the ConvertToDomainModel and ConvertToEp2Model
 * extension methods, and two flags are packed into or read from a TerminalOptionsBitmap. Members
 * with no counterpart are ignored. The maps only take effect once the caller has passed its
 * configuration expression to CreateMap and then built a mapper from that configuration.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    public static class TerminalConfigDataMapping
    {
        /// <summary>
        /// Only records the two maps on the given expression, so it must run before that expression
        /// is turned into a mapper configuration. Members not named here are left to AutoMapper's
        /// same-name matching.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Versioned to unversioned. The ignored destination members stay at whatever the
            // destination object already holds, which is their defaults for a new object. A round
            // trip from unversioned through versioned and back therefore loses them. In the
            // bitmap, a flag becomes true only when its source value equals 1, so null, 0 and 2
            // all give false. For example, PartialApprovalCapability 1 with MultipleReversalFlag
            // null yields PartialApprovalCapability true and MultipleReversal false.
            mapperCfg.CreateMap<Versioned._0630.Container.TerminalConfigData, Unversioned.Container.TerminalConfigData>()
                .ForMember(dst => dst.ContactlessRrpParameters, opt => opt.Ignore())
                .ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => src.PmsId.ConvertToDomainModel()))
                .ForMember(dst => dst.StaticKeyPanReceipt, opt => opt.Ignore())
                .ForMember(dst => dst.SetOfContactlessTerminalCapabilities,
                    opt =>
                        opt.MapFrom(
                            src => src.ContactlessTerminalCapabilities))
                .ForMember(dst => dst.TerminalCapabilities, opt => opt.MapFrom(src => src.Capabilities))
                .ForMember(dst => dst.TerminalCountryCode, opt => opt.MapFrom(src => src.CountryCode))
                .ForMember(dst => dst.TerminalLocalLanguage, opt => opt.MapFrom(src => src.LocalLanguage))
                .ForMember(dst => dst.TerminalOptionsBitmap, opt => opt.MapFrom(src => new TerminalOptionsBitmap
                                                                                       {
                                                                                           PartialApprovalCapability = src.PartialApprovalCapability != null && src.PartialApprovalCapability == 1,
                                                                                           MultipleReversal =src.MultipleReversalFlag != null && src.MultipleReversalFlag == 1
                                                                                       }))
                .ForMember(dst => dst.MaxStorageDeferredPercentage, opt => opt.Ignore())
                .ForMember(dst => dst.MultipleShiftReversalNotAllowedFlag, opt => opt.Ignore())
                .ForMember(dst => dst.PepperPANSurrogateMerchant, opt => opt.Ignore())
                .ForMember(dst => dst.TerminalProduct, opt => opt.MapFrom(src => src.Product))
                .ForMember(dst => dst.TerminalRiskManagementCapability, opt => opt.MapFrom(src => src.RiskManagementCapability))
                .ForMember(dst => dst.TerminalSupplierId, opt => opt.MapFrom(src => src.SupplierId))
                .ForMember(dst => dst.TerminalSupplierName, opt => opt.MapFrom(src => src.SupplierName))
                .ForMember(dst => dst.TerminalTrxFunctionsCapability, opt => opt.MapFrom(src => src.TrxFunctionsCapabilities))
                .ForMember(dst => dst.TerminalType, opt => opt.MapFrom(src => src.Type))
                .ForMember(dst => dst.TimeoutCheckInServerCommunication, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionLimitDeferredAuthorisation, opt => opt.Ignore());

            // Unversioned to versioned, mirroring the renames above. The two bitmap booleans are
            // read back into PartialApprovalCapability and MultipleReversalFlag, which AutoMapper
            // must convert to those members' types. ParentContainer is ignored, so it is not set
            // by this map.
            mapperCfg.CreateMap<Unversioned.Container.TerminalConfigData, Versioned._0630.Container.TerminalConfigData>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => src.PmsId.ConvertToEp2Model()))
                .ForMember(dst => dst.ContactlessTerminalCapabilities, opt => opt.MapFrom(src => src.SetOfContactlessTerminalCapabilities))
                .ForMember(dst => dst.Capabilities, opt => opt.MapFrom(src => src.TerminalCapabilities))
                .ForMember(dst => dst.CountryCode, opt => opt.MapFrom(src => src.TerminalCountryCode))
                .ForMember(dst => dst.LocalLanguage, opt => opt.MapFrom(src => src.TerminalLocalLanguage))
                .ForMember(dst => dst.Product, opt => opt.MapFrom(src => src.TerminalProduct))
                .ForMember(dst => dst.RiskManagementCapability, opt => opt.MapFrom(src => src.TerminalRiskManagementCapability))
                .ForMember(dst => dst.SupplierId, opt => opt.MapFrom(src => src.TerminalSupplierId))
                .ForMember(dst => dst.SupplierName, opt => opt.MapFrom(src => src.TerminalSupplierName))
                .ForMember(dst => dst.PartialApprovalCapability, opt => opt.MapFrom(src => src.TerminalOptionsBitmap.PartialApprovalCapability))
                .ForMember(dst => dst.MultipleReversalFlag, opt => opt.MapFrom(src => src.TerminalOptionsBitmap.MultipleReversal))
                .ForMember(dst => dst.TrxFunctionsCapabilities, opt => opt.MapFrom(src => src.TerminalTrxFunctionsCapability))
                .ForMember(dst => dst.Type, opt => opt.MapFrom(src => src.TerminalType));
        }
    }
}
