/*
 * Registers the two AutoMapper type maps that convert terminal configuration between the 0531
 * container type and the unversioned domain container, one map per direction. Most members differ
 * only by a Terminal prefix on the unversioned side, so each such pair is named explicitly in both
 * directions; members not listed are matched by AutoMapper's same-name convention. PmsId is the
 * one member passed through a converter: ConvertToDomainModel going in and ConvertToEp2Model
 * coming back, so those two methods must stay inverse for a round trip to keep the value. The maps
 * take effect only if CreateMap runs on the expression before a mapper configuration is built from
 * it.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
    /// <summary>
    /// Holds no state; all of its work is the registration that CreateMap performs on the
    /// expression the caller supplies.
    /// </summary>
    public static class TerminalConfigDataMapping
    {
        /// <summary>
        /// Creates the mappings for Container <see cref="Unversioned.Container.TerminalConfigData"/>.
        /// This acts just as an input layer and doesn't provide any further mappings.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Versioned to domain. The ignored destination members get no value from the source,
            // so AutoMapper leaves them as the destination already holds them: default values on a
            // new object, or the existing values when mapping onto an existing instance. For
            // example, src.CountryCode is written to dst.TerminalCountryCode, and
            // ContactlessTerminalCapabilities fills SetOfContactlessTerminalCapabilities.
            mapperCfg.CreateMap<TerminalConfigData, Unversioned.Container.TerminalConfigData>()

                .ForMember(dst => dst.ContactlessRrpParameters,
                    opt => { opt.Ignore(); })

                .ForMember(dst => dst.TerminalOptionsBitmap,
                    opt => { opt.Ignore(); })

                .ForMember(dst => dst.PmsId,
                    opt => { opt.MapFrom(src => PmsIdConverter.ConvertToDomainModel(src.PmsId)); })
                .ForMember(dst => dst.MultipleReversalLimit,
                    opt => { opt.Ignore(); })
                .ForMember(dst => dst.MultipleShiftReversalNotAllowedFlag,
                    opt => { opt.Ignore(); })
                .ForMember(dst => dst.MaxStorageDeferredPercentage,
                    opt => { opt.Ignore(); })
                .ForMember(dst => dst.PepperPANSurrogateMerchant,
                    opt => { opt.Ignore(); })
                .ForMember(dst => dst.ContactlessDefaultAuthorisationAmount,
                    opt => { opt.Ignore(); })
                .ForMember(dst => dst.ContactlessDefaultCurrencyCode,
                    opt => { opt.Ignore(); })

                .ForMember(dst => dst.SetOfContactlessTerminalCapabilities,
                        opt => { opt.MapFrom(src => src.ContactlessTerminalCapabilities); })

                .ForMember(dst => dst.TerminalCapabilities,
                    opt => { opt.MapFrom(src => src.Capabilities); })
                .ForMember(dst => dst.TerminalCountryCode,
                    opt => { opt.MapFrom(src => src.CountryCode); })
                .ForMember(dst => dst.TerminalLocalLanguage,
                    opt => { opt.MapFrom(src => src.LocalLanguage); })
                .ForMember(dst => dst.TerminalProduct,
                    opt => { opt.MapFrom(src => src.Product); })
                .ForMember(dst => dst.TerminalRiskManagementCapability,
                    opt => { opt.MapFrom(src => src.RiskManagementCapability); })
                .ForMember(dst => dst.TerminalSupplierId,
                    opt => { opt.MapFrom(src => src.SupplierId); })
               .ForMember(dst => dst.TerminalSupplierName,
                    opt => { opt.MapFrom(src => src.SupplierName); })
               .ForMember(dst => dst.TerminalTrxFunctionsCapability,
                    opt => { opt.MapFrom(src => src.TrxFunctionsCapabilities); })
               .ForMember(dst => dst.TerminalType,
                    opt => { opt.MapFrom(src => src.Type); })
                .ForMember(dst => dst.TimeoutCheckInServerCommunication,
                    opt => { opt.Ignore(); })
                .ForMember(dst => dst.TransactionLimitDeferredAuthorisation,
                    opt => { opt.Ignore(); });

            // Domain to versioned. ParentContainer is ignored, so any parent link has to be set
            // outside this mapping. The domain-only members ignored in the map above, such as
            // MaxStorageDeferredPercentage, are not read here, so their values are dropped when
            // converting back to the 0531 form.
            mapperCfg.CreateMap<Unversioned.Container.TerminalConfigData, TerminalConfigData>()

                .ForMember(dst => dst.ParentContainer,
                    opt => { opt.Ignore(); })

                .ForMember(dst => dst.PmsId,
                    opt => { opt.MapFrom(src => PmsIdConverter.ConvertToEp2Model(src.PmsId)); })

                .ForMember(dst => dst.ContactlessTerminalCapabilities,
                    opt => { opt.MapFrom(src => src.SetOfContactlessTerminalCapabilities); })

                .ForMember(dst => dst.Capabilities,
                    opt => { opt.MapFrom(src => src.TerminalCapabilities); })
                .ForMember(dst => dst.CountryCode,
                    opt => { opt.MapFrom(src => src.TerminalCountryCode); })
                .ForMember(dst => dst.LocalLanguage,
                    opt => { opt.MapFrom(src => src.TerminalLocalLanguage); })
                .ForMember(dst => dst.Product,
                    opt => { opt.MapFrom(src => src.TerminalProduct); })
                .ForMember(dst => dst.RiskManagementCapability,
                    opt => { opt.MapFrom(src => src.TerminalRiskManagementCapability); })
                .ForMember(dst => dst.SupplierId,
                    opt => { opt.MapFrom(src => src.TerminalSupplierId); })
               .ForMember(dst => dst.SupplierName,
                    opt => { opt.MapFrom(src => src.TerminalSupplierName); })
               .ForMember(dst => dst.TrxFunctionsCapabilities,
                    opt => { opt.MapFrom(src => src.TerminalTrxFunctionsCapability); })
               .ForMember(dst => dst.Type,
                    opt => { opt.MapFrom(src => src.TerminalType); })
                ;
        }
    }
}
