/*
 * Registers two AutoMapper maps between the 0530 versioned TerminalConfigData container and the
 * unversioned TerminalConfigData, one for each direction. Members that differ only by a "Terminal"
 * prefix or by wording are paired explicitly, and PmsId goes through PmsIdConverter each way. Any
 * members left unlisted are matched by AutoMapper's usual same-name convention.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container
{
  using AutoMapper;
  using AutoMapper.Configuration;

  using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
  using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;
  using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Converter;

  /// <summary>
  /// Holds no state; its only job is adding the two maps to a configuration expression.
  /// </summary>
  public static class TerminalConfigDataMapping
  {
    /// <summary>
    /// Must run on the expression before a MapperConfiguration is built from it, because maps added
    /// later are not part of that configuration.
    /// </summary>
    public static void CreateMap(MapperConfigurationExpression mapperCfg)
    {
      // Versioned to unversioned: the ten ignored members are never filled by this map and keep
      // whatever the new destination object starts with. Marking them ignored also lets
      // AutoMapper's configuration validation pass without a source for them. Pairs such as
      // TrxFunctionsCapabilities to TerminalTrxFunctionsCapability, or
      // ContactlessTerminalCapabilities to SetOfContactlessTerminalCapabilities, differ in more
      // than a prefix, so the same-name convention would not join them.
      mapperCfg.CreateMap<TerminalConfigData, Unversioned.Container.TerminalConfigData>()
        .ForMember(dst => dst.MultipleReversalLimit,                      opt => opt.Ignore())
        .ForMember(dst => dst.MultipleShiftReversalNotAllowedFlag,        opt => opt.Ignore())
        .ForMember(dst => dst.MaxStorageDeferredPercentage,               opt => opt.Ignore())
        .ForMember(dst => dst.PmsId,  opt => opt.MapFrom(src => PmsIdConverter.ConvertToDomainModel(src.PmsId)))
        .ForMember(dst => dst.PepperPANSurrogateMerchant,                 opt => opt.Ignore())
        .ForMember(dst => dst.ContactlessDefaultAuthorisationAmount,      opt => opt.Ignore())
        .ForMember(dst => dst.ContactlessDefaultCurrencyCode,             opt => opt.Ignore())
        .ForMember(dst => dst.ContactlessRrpParameters,                   opt => opt.Ignore())
        .ForMember(dst => dst.SetOfContactlessTerminalCapabilities,       opt => opt.MapFrom(src => src.ContactlessTerminalCapabilities))
        .ForMember(dst => dst.TerminalCapabilities,                       opt => opt.MapFrom(src => src.Capabilities))
        .ForMember(dst => dst.TerminalCountryCode,                        opt => opt.MapFrom(src => src.CountryCode))
        .ForMember(dst => dst.TerminalLocalLanguage,                      opt => opt.MapFrom(src => src.LocalLanguage))
        .ForMember(dst => dst.TerminalProduct,                            opt => opt.MapFrom(src => src.Product))
        .ForMember(dst => dst.TerminalRiskManagementCapability,           opt => opt.MapFrom(src => src.RiskManagementCapability))
        .ForMember(dst => dst.TerminalOptionsBitmap,                      opt => opt.Ignore())
        .ForMember(dst => dst.TerminalSupplierId,                         opt => opt.MapFrom(src => src.SupplierId))
        .ForMember(dst => dst.TerminalSupplierName,                       opt => opt.MapFrom(src => src.SupplierName))
        .ForMember(dst => dst.TerminalTrxFunctionsCapability,             opt => opt.MapFrom(src => src.TrxFunctionsCapabilities))
        .ForMember(dst => dst.TerminalType,                               opt => opt.MapFrom(src => src.Type))
        .ForMember(dst => dst.TimeoutCheckInServerCommunication,          opt => opt.Ignore())
        .ForMember(dst => dst.TransactionLimitDeferredAuthorisation,      opt => opt.Ignore());

      // Unversioned to versioned: ParentContainer is not set by the map, so a mapped container is
      // not linked to any parent unless the caller sets it. The ten members ignored in the other
      // direction need no entry here because AutoMapper validates destination members, and unused
      // source values are simply dropped.
      mapperCfg.CreateMap<Unversioned.Container.TerminalConfigData, TerminalConfigData>()
        .ForMember(dst => dst.ParentContainer,                            opt => opt.Ignore())
        .ForMember(dst => dst.PmsId,                                      opt => opt.MapFrom(src => PmsIdConverter.ConvertToEp2Model(src.PmsId)))
        .ForMember(dst => dst.ContactlessTerminalCapabilities,            opt => opt.MapFrom(src => src.SetOfContactlessTerminalCapabilities))
        .ForMember(dst => dst.CountryCode,                                opt => opt.MapFrom(src => src.TerminalCountryCode))
        .ForMember(dst => dst.Capabilities,                               opt => opt.MapFrom(src => src.TerminalCapabilities))
        .ForMember(dst => dst.LocalLanguage,                              opt => opt.MapFrom(src => src.TerminalLocalLanguage))
        .ForMember(dst => dst.Product,                                    opt => opt.MapFrom(src => src.TerminalProduct))
        .ForMember(dst => dst.RiskManagementCapability,                   opt => opt.MapFrom(src => src.TerminalRiskManagementCapability))
        .ForMember(dst => dst.SupplierId,                                 opt => opt.MapFrom(src => src.TerminalSupplierId))
        .ForMember(dst => dst.SupplierName,                               opt => opt.MapFrom(src => src.TerminalSupplierName))
        .ForMember(dst => dst.TrxFunctionsCapabilities,                   opt => opt.MapFrom(src => src.TerminalTrxFunctionsCapability))
        .ForMember(dst => dst.Type,                                       opt => opt.MapFrom(src => src.TerminalType));
    }
  }
}
