/*
 * Registers the two AutoMapper maps between the 0700 versioned and the unversioned default
 * authorisation amount containers, matching members by name in both directions.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

using MdlUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;
using MdlContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
  public static class DefaultAuthorisationAmountMapping
  {
    public static void CreateMap(MapperConfigurationExpression mapperCfg)
    {
      mapperCfg.CreateMap<MdlContainer.DefaultAuthorisationAmount, MdlUnversioned.Container.DefaultAuthorisationAmount>();

      // When mapping from the unversioned side, the versioned-only Ep2Extensions and
      // ParentContainer members are skipped rather than filled.
      mapperCfg.CreateMap<MdlUnversioned.Container.DefaultAuthorisationAmount, MdlContainer.DefaultAuthorisationAmount>()
        .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
        .ForMember(x => x.ParentContainer, opt => opt.Ignore());
    }
  }
}
