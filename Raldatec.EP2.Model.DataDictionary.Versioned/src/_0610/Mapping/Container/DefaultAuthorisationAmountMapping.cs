/*
 * Registers AutoMapper maps that copy the versioned default authorisation amount container to its
 * unversioned form and back by matching member names.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    public static class DefaultAuthorisationAmountMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<DefaultAuthorisationAmount, Unversioned.Container.DefaultAuthorisationAmount>();

            // The parent container link and extensions exist only on the versioned side, so
            // mapping back leaves them unset.
            mapperCfg.CreateMap<Unversioned.Container.DefaultAuthorisationAmount, DefaultAuthorisationAmount>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
