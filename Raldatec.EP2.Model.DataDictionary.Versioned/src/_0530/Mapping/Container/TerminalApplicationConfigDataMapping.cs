/*
 * Maps the terminal application config between its unversioned and 0530 forms in both directions.
 * Reading 0530 data leaves nine unversioned members unfilled, and writing 0530 data cuts the
 * transaction functions bitmap to two elements.
 */
using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using AutoMapper;
using AutoMapper.Configuration;
using MapperExpression = AutoMapper.Configuration.MapperConfigurationExpression;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container
{
  public static class TerminalApplicationConfigDataMapping
  {
    #region CreateMap

    public static void CreateMap(MapperExpression mapperCfg)
    {

      // The nine ignored members keep whatever values the new unversioned object is constructed
      // with. Listing them keeps AutoMapper's configuration validation from reporting them as
      // unmapped.
      mapperCfg.CreateMap<_0530.Container.TerminalApplicationConfigData, TerminalApplicationConfigData>()
        .ForMember(x => x.AsrpDataSupportedFlag, opt => opt.Ignore())
        .ForMember(x => x.CashAdvanceOnlineFlag, opt => opt.Ignore())
        .ForMember(x => x.CountryRestrictionBitmap, opt => opt.Ignore())
        .ForMember(x => x.ForcedSignaturePrintingLineFlag, opt => opt.Ignore())
        .ForMember(x => x.InstallmentCapability, opt => opt.Ignore())
        .ForMember(x => x.MagneticStripeLanguage, opt => opt.Ignore())
        .ForMember(x => x.PartialApprovalCapability, opt => opt.Ignore())
        .ForMember(x => x.PrepaidPrintingFlag, opt => opt.Ignore())
        .ForMember(x => x.SupportedAsrpData, opt => opt.Ignore());

      mapperCfg.CreateMap<TerminalApplicationConfigData, _0530.Container.TerminalApplicationConfigData>()
        .ForMember(x => x.ParentContainer, opt => opt.Ignore())
        .ForMember(x => x.ApplicationTrxFunctionsBitmap, opt => opt.MapFrom(y => y.ApplicationTrxFunctionsBitmap.Take(2).ToArray()));
    }

    #endregion
  }
}
