/*
 * Registers a pair of AutoMapper maps that convert terminal configuration data between the
 * versioned container type (EM alias) and the unversioned container type (AM alias), one map per
 * direction. Members with matching names map by AutoMapper's naming convention. Renamed members
 * are paired explicitly, and PmsId is converted by PmsIdConverter in both directions. The caller
 * must run CreateMap on the configuration expression before a mapper is built from it, or neither
 * map exists.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;
using AM = global::Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using EM = global::Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    /// <summary>
    /// Holds only map registration and no state, so it can be called once per configuration without
    /// side effects elsewhere.
    /// </summary>
    public static class TerminalConfigDataMapping
    {
        // @formatter:off
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {

            // Versioned-to-unversioned direction. Each Ignore entry names a destination member
            // this map never writes, so it keeps whatever the destination object already holds, or
            // its default when AutoMapper creates a new one; ignoring it also keeps configuration
            // validation from flagging it as unmapped. The MapFrom entries undo the prefix
            // difference, for example src.CountryCode fills dst.TerminalCountryCode, and PmsId
            // goes through ConvertToDomainModel rather than a direct copy.
            mapperCfg.CreateMap<EM.TerminalConfigData, AM.TerminalConfigData>()
                .ForMember(dst => dst.ContactlessRrpParameters, opt => opt.Ignore())
                .ForMember(dst => dst.TerminalOptionsBitmap, opt => opt.Ignore())
                .ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => PmsIdConverter.ConvertToDomainModel(src.PmsId)))
                .ForMember(dst => dst.StaticKeyPanReceipt, opt => opt.Ignore())
                .ForMember(dst => dst.MultipleReversalLimit, opt => opt.Ignore())
                .ForMember(dst => dst.MultipleShiftReversalNotAllowedFlag, opt => opt.Ignore())
                .ForMember(dst => dst.MaxStorageDeferredPercentage, opt => opt.Ignore())
                .ForMember(dst => dst.PepperPANSurrogateMerchant, opt => opt.Ignore())
                .ForMember(dst => dst.ContactlessDefaultAuthorisationAmount, opt => opt.Ignore())
                .ForMember(dst => dst.ContactlessDefaultCurrencyCode, opt => opt.Ignore())
                .ForMember(dst => dst.SetOfContactlessTerminalCapabilities, opt => opt.MapFrom(src => src.ContactlessTerminalCapabilities))
                .ForMember(dst => dst.TerminalCapabilities, opt => opt.MapFrom(src => src.Capabilities))
                .ForMember(dst => dst.TerminalCountryCode, opt => opt.MapFrom(src => src.CountryCode))
                .ForMember(dst => dst.TerminalLocalLanguage, opt => opt.MapFrom(src => src.LocalLanguage))
                .ForMember(dst => dst.TerminalProduct, opt => opt.MapFrom(src => src.Product))
                .ForMember(dst => dst.TerminalRiskManagementCapability, opt => opt.MapFrom(src => src.RiskManagementCapability))
                .ForMember(dst => dst.TerminalSupplierId, opt => opt.MapFrom(src => src.SupplierId))
                .ForMember(dst => dst.TerminalSupplierName, opt => opt.MapFrom(src => src.SupplierName))
                .ForMember(dst => dst.TerminalTrxFunctionsCapability, opt => opt.MapFrom(src => src.TrxFunctionsCapabilities))
                .ForMember(dst => dst.TerminalType, opt => opt.MapFrom(src => src.Type))
                .ForMember(dst => dst.TimeoutCheckInServerCommunication, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionLimitDeferredAuthorisation, opt => opt.Ignore());

            // Reverse direction, mirroring the renames above, for example src.TerminalType fills
            // dst.Type, with PmsId passed through ConvertToEp2Model. ParentContainer is ignored,
            // so it is never set by this map and must be assigned separately if it is needed.
            mapperCfg.CreateMap<AM.TerminalConfigData, EM.TerminalConfigData>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => PmsIdConverter.ConvertToEp2Model(src.PmsId)))
                .ForMember(dst => dst.ContactlessTerminalCapabilities, opt => opt.MapFrom(src => src.SetOfContactlessTerminalCapabilities))
                .ForMember(dst => dst.Capabilities, opt => opt.MapFrom(src => src.TerminalCapabilities))
                .ForMember(dst => dst.CountryCode, opt => opt.MapFrom(src => src.TerminalCountryCode))
                .ForMember(dst => dst.LocalLanguage, opt => opt.MapFrom(src => src.TerminalLocalLanguage))
                .ForMember(dst => dst.Product, opt => opt.MapFrom(src => src.TerminalProduct))
                .ForMember(dst => dst.RiskManagementCapability, opt => opt.MapFrom(src => src.TerminalRiskManagementCapability))
                .ForMember(dst => dst.SupplierId, opt => opt.MapFrom(src => src.TerminalSupplierId))
                .ForMember(dst => dst.SupplierName, opt => opt.MapFrom(src => src.TerminalSupplierName))
                .ForMember(dst => dst.TrxFunctionsCapabilities, opt => opt.MapFrom(src => src.TerminalTrxFunctionsCapability))
                .ForMember(dst => dst.Type, opt => opt.MapFrom(src => src.TerminalType));
        }
        // @formatter:on
    }
}
