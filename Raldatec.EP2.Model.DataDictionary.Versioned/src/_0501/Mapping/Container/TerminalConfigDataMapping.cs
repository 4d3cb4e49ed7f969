/*
 * Registers the two AutoMapper maps that convert terminal configuration data between the 0501
 * versioned container and the unversioned internal container. The two maps are built independently
 * on the same configuration expression, and each reverses the other's member renames, such as
 * Capabilities to TerminalCapabilities and SupplierId to TerminalSupplierId. PmsId and
 * CommunicationType are not copied directly: they go through converter calls, and the
 * CommunicationType converter is told which direction it is translating. Registration only has
 * effect if CreateMap runs before the mapper configuration is built.
 */
using AutoMapper;
using AutoMapper.Configuration;
using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Container
{
    /// <summary>
    /// Static holder for the map registration. It has no state, so calling CreateMap more than once
    /// on the same expression adds the same pair of maps again, and the caller is responsible for
    /// calling it exactly once per configuration.
    /// </summary>
    public static class TerminalConfigDataMapping
    {
        /// <summary>
        /// In the versioned-to-internal map, ContactlessIndicator comes from a constant, so every
        /// mapped object gets ContactOnly whatever the source holds. The internal members marked
        /// Ignore, such as ContactlessRrpParameters, TerminalOptionsBitmap and the
        /// deferred-authorisation limits, are left at their defaults, which keeps AutoMapper's
        /// configuration validation from reporting them as unmapped. In the internal-to-versioned
        /// map, only ParentContainer is ignored. CommunicationType is cast to short? before
        /// conversion, so a new versioned member with no same-named internal source needs its own
        /// ForMember entry here. Members not listed in either map are copied by AutoMapper's
        /// matching-name convention, so renaming a property on either side silently breaks that
        /// copy unless an explicit mapping is added.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // <!-- VERSIONED -> INTERNAL --> //

            mapperCfg.CreateMap<TerminalConfigData, UnversionedContainer.TerminalConfigData>()
                .ForMember(
                    dst => dst.ContactlessIndicator,
                    opt => opt.MapFrom(src => ContactlessIndicator.ContactOnly))
                .ForMember(
                    dst => dst.ContactlessRrpParameters,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.TerminalOptionsBitmap,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.PmsId,
                    opt => opt.MapFrom(src => PmsIdConverter.ConvertToDomainModel(src.PmsId)))
                .ForMember(
                    dst => dst.CommunicationType,
                    opt => opt.MapFrom(src => Ep2CommunicationTypeConverter.Convert(src.CommunicationType,
                        Ep2CommunicationTypeConverter.Direction.FromEp2Version0501OrLessToInternal)))
                .ForMember(
                    dst => dst.MaxStorageDeferredPercentage,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.MultipleReversalLimit,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.MultipleShiftReversalNotAllowedFlag,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.PepperPANSurrogateMerchant,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.ContactlessDefaultAuthorisationAmount,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.ContactlessDefaultCurrencyCode,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.SetOfContactlessTerminalCapabilities,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.TerminalCapabilities,
                    opt => opt.MapFrom(src => src.Capabilities))
                .ForMember(
                    dst => dst.TerminalCountryCode,
                    opt => opt.MapFrom(src => src.CountryCode))
                .ForMember(
                    dst => dst.TerminalLocalLanguage,
                    opt => opt.MapFrom(src => src.LocalLanguage))
                .ForMember(
                    dst => dst.TerminalProduct,
                    opt => opt.MapFrom(src => src.Product))
                .ForMember(
                    dst => dst.TerminalRiskManagementCapability,
                    opt => opt.MapFrom(src => src.RiskManagementCapability))
                .ForMember(
                    dst => dst.TerminalSupplierId,
                    opt => opt.MapFrom(src => src.SupplierId))
                .ForMember(
                    dst => dst.TerminalSupplierName,
                    opt => opt.MapFrom(src => src.SupplierName))
                .ForMember(
                    dst => dst.TerminalTrxFunctionsCapability,
                    opt => opt.MapFrom(src => src.TrxFunctionsCapabilities))
                .ForMember(
                    dst => dst.TerminalType,
                    opt => opt.MapFrom(src => src.Type))
                .ForMember(
                    dst => dst.TimeoutCheckInServerCommunication,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.TransactionLimitDeferredAuthorisation,
                    opt => opt.Ignore());

            // <!-- INTERNAL -> VERSIONED --> //

            mapperCfg.CreateMap<UnversionedContainer.TerminalConfigData, TerminalConfigData>()
                .ForMember(
                    dst => dst.ParentContainer,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.PmsId,
                    opt => opt.MapFrom(src => PmsIdConverter.ConvertToEp2Model(src.PmsId)))
                .ForMember(
                    dst => dst.CommunicationType,
                    opt => opt.MapFrom(src => Ep2CommunicationTypeConverter.Convert((short?)src.CommunicationType,
                        Ep2CommunicationTypeConverter.Direction.ToEp2Version0501OrLessFromInternal)))
                .ForMember(
                    dst => dst.Capabilities,
                    opt => opt.MapFrom(src => src.TerminalCapabilities))
                .ForMember(
                    dst => dst.CountryCode,
                    opt => opt.MapFrom(src => src.TerminalCountryCode))
                .ForMember(
                    dst => dst.LocalLanguage,
                    opt => opt.MapFrom(src => src.TerminalLocalLanguage))
                .ForMember(
                    dst => dst.Product,
                    opt => opt.MapFrom(src => src.TerminalProduct))
                .ForMember(
                    dst => dst.RiskManagementCapability,
                    opt => opt.MapFrom(src => src.TerminalRiskManagementCapability))
                .ForMember(
                    dst => dst.SupplierId,
                    opt => opt.MapFrom(src => src.TerminalSupplierId))
                .ForMember(
                    dst => dst.SupplierName,
                    opt => opt.MapFrom(src => src.TerminalSupplierName))
                .ForMember(
                    dst => dst.TrxFunctionsCapabilities,
                    opt => opt.MapFrom(src => src.TerminalTrxFunctionsCapability))
                .ForMember(
                    dst => dst.Type,
                    opt => opt.MapFrom(src => src.TerminalType));
        }
    }
}
