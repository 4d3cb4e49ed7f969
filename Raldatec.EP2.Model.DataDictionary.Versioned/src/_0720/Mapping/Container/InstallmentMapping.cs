/*
 * Registers AutoMapper maps in both directions between V720.Installment and UV.Installment,
 * copying members matched by name.
 */
using AutoMapper;
using AutoMapper.Configuration;

using V720 = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using UV = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public static class InstallmentMapping
    {

        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<V720.Installment, UV.Installment>();

            // ParentContainer and Ep2Extensions are ignored here, so they stay as the versioned
            // destination already holds them.
            mapperCfg.CreateMap<UV.Installment, V720.Installment>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

        }
    }
}
