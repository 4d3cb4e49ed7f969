/*
 * Maps the e-commerce terminal application config between its unversioned and 0530 forms in both
 * directions, matching members by name apart from the members configured below.
 */
using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using AutoMapper;
using AutoMapper.Configuration;
using MapperExpression = AutoMapper.Configuration.MapperConfigurationExpression;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container
{
  public class TerminalApplicationConfigDataECommerceMapping
  {
    #region CreateMap

    public static void CreateMap(MapperExpression mapperCfg)
    {
      // InstallmentCapability is not filled from the 0530 data and keeps its constructed value.
      mapperCfg.CreateMap<_0530.Container.TerminalApplicationConfigDataECommerce, TerminalApplicationConfigDataECommerce>()
        .ForMember(x => x.InstallmentCapability, opt => opt.Ignore());

      mapperCfg.CreateMap<TerminalApplicationConfigDataECommerce, _0530.Container.TerminalApplicationConfigDataECommerce>()
        .ForMember(x => x.Ep2Extensions, opt => opt.Ignore()) 
        .ForMember(x => x.ParentContainer, opt=> opt.Ignore()) 
        .ForMember(x => x.ApplicationTrxFunctionsBitmap, opt => opt.MapFrom(y => y.ApplicationTrxFunctionsBitmap.Take(2).ToArray()));
    }

    #endregion 

  }
}
