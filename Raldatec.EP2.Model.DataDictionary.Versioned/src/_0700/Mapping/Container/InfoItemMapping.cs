/*
 * Registers AutoMapper maps between the unversioned and the 0700 versioned info item containers in
 * both directions.
 */
using AutoMapper;
using AutoMapper.Configuration;

using MdlUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;
using MdlContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
  public static class InfoItemMapping
  {
    public static void CreateMap(MapperConfigurationExpression mapperCfg)
    {
      mapperCfg.CreateMap<MdlUnversioned.Container.InfoItem, MdlContainer.InfoItem>()
        .ForMember(x => x.ParentContainer, opt => opt.Ignore())
        .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

      // InfoItemBypasFlag is set from a comparison with 1 rather than copied, so a versioned value
      // of 1 maps to true and any other value maps to false.
      mapperCfg.CreateMap<MdlContainer.InfoItem, MdlUnversioned.Container.InfoItem>()
        .ForMember(x => x.InfoItemBypasFlag, opt => opt.MapFrom(src => src.InfoItemBypasFlag == 1));      
    }
  }
}
