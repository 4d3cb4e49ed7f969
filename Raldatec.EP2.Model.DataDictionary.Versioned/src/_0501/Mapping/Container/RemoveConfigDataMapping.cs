/*
 * Registers AutoMapper maps in both directions between the _0501 and unversioned RemoveConfigData,
 * with members matched by name.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Container
{
    public static class RemoveConfigDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<_0501.Container.RemoveConfigData, Unversioned.Container.RemoveConfigData>();

            // ParentContainer and Ep2Extensions are ignored when building the _0501 type, so this
            // map leaves them unset.
            mapperCfg.CreateMap<Unversioned.Container.RemoveConfigData, _0501.Container.RemoveConfigData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
