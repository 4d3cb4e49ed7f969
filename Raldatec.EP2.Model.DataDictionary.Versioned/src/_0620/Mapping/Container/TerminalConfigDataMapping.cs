namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    using global::AutoMapper;
    using global::AutoMapper.Configuration;

    using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Converter;

    /// <summary>
    /// Registers both AutoMapper maps between the 0620 TerminalConfigData and the unversioned
    /// TerminalConfigData. Every destination member either has an explicit rule here, an Ignore, or
    /// must match a source member by name, so adding a field to either model means revisiting both
    /// maps.
    /// </summary>
    public static class TerminalConfigDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // unversioned class -> versioned class means: downward compatible, mapping when sending back to device
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container.TerminalConfigData, Raldatec.EP2.Model.DataDictionary.Unversioned.Container.TerminalConfigData>()

                              // Just ignore those mapping that do not exist in the target model
                              .ForMember(dst => dst.ContactlessRrpParameters, opt => opt.Ignore())
                              .ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => PmsIdConverter.ConvertToDomainModel(src.PmsId)))
                              /// Ignore mapping of TerminalConfigData.StaticKeyPanReceipt
                              // Just ignore those mapping that do not exist in the target model
                              .ForMember(dst => dst.StaticKeyPanReceipt, opt => opt.Ignore())
                              .ForMember(dst => dst.TerminalOptionsBitmap, opt => opt.MapFrom(src => new Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TerminalOptionsBitmap()
                              {
                                  PartialApprovalCapability = (src.PartialApprovalCapability != null) && ((short)src.PartialApprovalCapability == 1),
                              }))
                              /// Ignore mapping of TerminalConfigData.MultipleReversalLimit
                              // Just ignore those mapping that do not exist in the target model
                              .ForMember(dst => dst.MultipleReversalLimit, opt => opt.Ignore())
                              /// Ignore mapping of TerminalConfigData.MultipleShiftReversalNotAllowedFlag
                              // Just ignore those mapping that do not exist in the target model
                              .ForMember(dst => dst.MultipleShiftReversalNotAllowedFlag, opt => opt.Ignore())
                              /// Ignore mapping of TerminalConfigData.MaxStorageDeferredPercentage
                              // Just ignore those mapping that do not exist in the target model
                              .ForMember(dst => dst.MaxStorageDeferredPercentage, opt => opt.Ignore())
                              /// Ignore mapping of TerminalConfigData.PepperPANSurrogateMerchant
                              // Just ignore those mapping that do not exist in the target model
                              .ForMember(dst => dst.PepperPANSurrogateMerchant, opt => opt.Ignore())
                              /// Ignore mapping of TerminalConfigData.ContactlessDefaultAuthorisationAmount
                              // Just ignore those mapping that do not exist in the target model
                              .ForMember(dst => dst.ContactlessDefaultAuthorisationAmount, opt => opt.Ignore())
                              /// Ignore mapping of TerminalConfigData.ContactlessDefaultCurrencyCode
                              // Just ignore those mapping that do not exist in the target model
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
                              /// Ignore mapping of TerminalConfigData.TimeoutCheckInServerCommunication
                              // Just ignore those mapping that do not exist in the target model
                              .ForMember(dst => dst.TimeoutCheckInServerCommunication, opt => opt.Ignore())
                              /// Ignore mapping of TerminalConfigData.TransactionLimitDeferredAuthorisation
                              // Just ignore those mapping that do not exist in the target model
                              .ForMember(dst => dst.TransactionLimitDeferredAuthorisation, opt => opt.Ignore())
                              ;

            // versioned class -> unversioned class means: upward compatible, mapping when receiving from device
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Container.TerminalConfigData, Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container.TerminalConfigData>()

                              /// Ignore mapping of Ep2Container.ParentContainer
                              // Just ignore those mapping that do not exist in the target model
                              .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                              .ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => PmsIdConverter.ConvertToEp2Model(src.PmsId)))
                              .ForMember(dst => dst.ContactlessTerminalCapabilities, opt => opt.MapFrom(src => src.SetOfContactlessTerminalCapabilities))
                              .ForMember(dst => dst.Capabilities, opt => opt.MapFrom(src => src.TerminalCapabilities))
                              .ForMember(dst => dst.PartialApprovalCapability, opt => opt.MapFrom(src => src.TerminalOptionsBitmap.PartialApprovalCapability))
                              .ForMember(dst => dst.CountryCode, opt => opt.MapFrom(src => src.TerminalCountryCode))
                              .ForMember(dst => dst.LocalLanguage, opt => opt.MapFrom(src => src.TerminalLocalLanguage))
                              .ForMember(dst => dst.Product, opt => opt.MapFrom(src => src.TerminalProduct))
                              .ForMember(dst => dst.RiskManagementCapability, opt => opt.MapFrom(src => src.TerminalRiskManagementCapability))
                              .ForMember(dst => dst.SupplierId, opt => opt.MapFrom(src => src.TerminalSupplierId))
                              .ForMember(dst => dst.SupplierName, opt => opt.MapFrom(src => src.TerminalSupplierName))
                              .ForMember(dst => dst.TrxFunctionsCapabilities, opt => opt.MapFrom(src => src.TerminalTrxFunctionsCapability))
                              .ForMember(dst => dst.Type, opt => opt.MapFrom(src => src.TerminalType))
                              ;
        }
    }
}
