/*
 * Registers two AutoMapper maps that translate terminal configuration between the 0520 versioned
 * container and the unversioned container, one for each direction. Members whose names differ
 * between the two types are paired explicitly, and PmsId passes through PmsIdConverter both ways.
 * AutoMapper matches any member not named here by its same name. The maps apply only to mappers
 * built from the configuration after CreateMap has run on it.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
    /// <summary>
    /// Holds only the static registration method and keeps no state.
    /// </summary>
    public static class TerminalConfigDataMapping
    {
        /// <summary>
        /// Adds both maps to mapperCfg, which the caller owns and later turns into a mapper; no
        /// mapping happens in this method.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Versioned to unversioned: each Ignore marks a destination member that gets no value
            // from the source. Such a member keeps the value the new object starts with, and
            // validation does not count it as unmapped. Renamed members, such as Capabilities to
            // TerminalCapabilities, are copied one to one.
            mapperCfg.CreateMap<Versioned._0520.Container.TerminalConfigData, Unversioned.Container.TerminalConfigData>()
                .ForMember(dst => dst.ContactlessRrpParameters, opt => opt.Ignore())
                .ForMember(dst => dst.TerminalOptionsBitmap, opt => opt.Ignore())
                .ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => PmsIdConverter.ConvertToDomainModel(src.PmsId)))
                .ForMember(dst => dst.MultipleReversalLimit, opt => opt.Ignore())
                .ForMember(dst => dst.MultipleShiftReversalNotAllowedFlag, opt => opt.Ignore())
                .ForMember(dst => dst.ContactlessDefaultAuthorisationAmount, opt => opt.Ignore())
                .ForMember(dst => dst.ContactlessDefaultCurrencyCode, opt => opt.Ignore())
                .ForMember(dst => dst.MaxStorageDeferredPercentage, opt => opt.Ignore())
                .ForMember(dst => dst.PepperPANSurrogateMerchant, opt => opt.Ignore())
                .ForMember(dst => dst.SetOfContactlessTerminalCapabilities, opt => opt.Ignore())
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

            // Unversioned to versioned: ParentContainer is ignored, so the mapping sets no parent
            // link on the resulting container, and a caller that needs one must assign it. PmsId
            // uses ConvertToEp2Model, the counterpart of the converter in the first map, so a
            // round trip passes through both.
            mapperCfg.CreateMap<Unversioned.Container.TerminalConfigData, Versioned._0520.Container.TerminalConfigData>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => PmsIdConverter.ConvertToEp2Model(src.PmsId)))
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
    }
}
