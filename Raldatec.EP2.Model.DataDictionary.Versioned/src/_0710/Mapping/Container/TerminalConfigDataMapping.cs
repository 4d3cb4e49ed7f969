/*
 * Registers two AutoMapper maps between the versioned 0710 terminal configuration container and
 * the unversioned domain container, one for each direction. Members whose names differ are paired
 * explicitly, such as CountryCode and TerminalCountryCode, and PmsId is passed through
 * PmsIdConverter in both directions. Members without an explicit rule are left to AutoMapper's
 * name matching. CreateMap must run on the configuration expression before the mapper is built
 * from it, or neither map exists.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    using AutoMapper;
    using AutoMapper.Configuration;

    using Versioned._0710.Container;

    using Mapping.Converter;
    using Unversioned.DataElements;

    /// <summary>
    /// Stateless holder for the map registration; it keeps no fields, so calling CreateMap twice on
    /// the same expression registers the same pairs again.
    /// </summary>
    public static class TerminalConfigDataMapping
    {
        /// <summary>
        /// CreateMap
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Versioned to unversioned: six destination members are ignored, so AutoMapper neither
            // sets them nor reports them as unmapped when the configuration is validated. They
            // keep whatever the new unversioned object starts with. TerminalOptionsBitmap has the
            // same name on both sides yet still gets an explicit rule.
            mapperCfg.CreateMap<TerminalConfigData, Unversioned.Container.TerminalConfigData>()
                .ForMember(dst => dst.MaxStorageDeferredPercentage, opt => opt.Ignore())
                .ForMember(dst => dst.MultipleShiftReversalNotAllowedFlag, opt => opt.Ignore())
                .ForMember(dst => dst.PepperPANSurrogateMerchant, opt => opt.Ignore())
                .ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => PmsIdConverter.ConvertToDomainModel(src.PmsId)))
                .ForMember(dst => dst.StaticKeyPanReceipt, opt => opt.Ignore())
                .ForMember(dst => dst.SetOfContactlessTerminalCapabilities, opt => opt.MapFrom(src => src.ContactlessTerminalCapabilities))
                .ForMember(dst => dst.TerminalCapabilities, opt => opt.MapFrom(src => src.Capabilities))
                .ForMember(dst => dst.TerminalCountryCode, opt => opt.MapFrom(src => src.CountryCode))
                .ForMember(dst => dst.TerminalLocalLanguage, opt => opt.MapFrom(src => src.LocalLanguage))
                .ForMember(dst => dst.TerminalProduct, opt => opt.MapFrom(src => src.Product))
                .ForMember(dst => dst.TerminalOptionsBitmap, opt => opt.MapFrom(src => src.TerminalOptionsBitmap))
                .ForMember(dst => dst.TerminalRiskManagementCapability, opt => opt.MapFrom(src => src.RiskManagementCapability))
                .ForMember(dst => dst.TerminalSupplierId, opt => opt.MapFrom(src => src.SupplierId))
                .ForMember(dst => dst.TerminalSupplierName, opt => opt.MapFrom(src => src.SupplierName))
                .ForMember(dst => dst.TerminalTrxFunctionsCapability, opt => opt.MapFrom(src => src.TrxFunctionsCapabilities))
                .ForMember(dst => dst.TerminalType, opt => opt.MapFrom(src => src.Type))
                .ForMember(dst => dst.TimeoutCheckInServerCommunication, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionLimitDeferredAuthorisation, opt => opt.Ignore());

            // Unversioned to versioned: ParentContainer is ignored, so the mapped object is not
            // linked to any parent container by this map. Because the forward map ignores the six
            // members, a value such as MaxStorageDeferredPercentage = 80 does not survive mapping
            // unversioned to versioned and back again.
            mapperCfg.CreateMap<Unversioned.Container.TerminalConfigData, TerminalConfigData>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => PmsIdConverter.ConvertToEp2Model(src.PmsId)))
                .ForMember(dst => dst.ContactlessTerminalCapabilities, opt => opt.MapFrom(src => src.SetOfContactlessTerminalCapabilities))
                .ForMember(dst => dst.Capabilities, opt => opt.MapFrom(src => src.TerminalCapabilities))
                .ForMember(dst => dst.CountryCode, opt => opt.MapFrom(src => src.TerminalCountryCode))
                .ForMember(dst => dst.LocalLanguage, opt => opt.MapFrom(src => src.TerminalLocalLanguage))
                .ForMember(dst => dst.Product, opt => opt.MapFrom(src => src.TerminalProduct))
                .ForMember(dst => dst.TerminalOptionsBitmap, opt => opt.MapFrom(src => src.TerminalOptionsBitmap))
                .ForMember(dst => dst.RiskManagementCapability, opt => opt.MapFrom(src => src.TerminalRiskManagementCapability))
                .ForMember(dst => dst.SupplierId, opt => opt.MapFrom(src => src.TerminalSupplierId))
                .ForMember(dst => dst.SupplierName, opt => opt.MapFrom(src => src.TerminalSupplierName))
                .ForMember(dst => dst.TrxFunctionsCapabilities, opt => opt.MapFrom(src => src.TerminalTrxFunctionsCapability))
                .ForMember(dst => dst.Type, opt => opt.MapFrom(src => src.TerminalType));
        }
    }
}
