/*
 * Registers AutoMapper maps in both directions between V720.CustomerData and UV.CustomerData,
 * matching members by name.
 */
using AutoMapper;
using AutoMapper.Configuration;

using V720 = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using UV = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public static class CustomerDataMapping
    {

        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<V720.CustomerData, UV.CustomerData>();

            // ParentContainer and Ep2Extensions are ignored when the versioned object is filled,
            // so the mapper leaves them as the destination holds them.
            mapperCfg.CreateMap<UV.CustomerData, V720.CustomerData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
