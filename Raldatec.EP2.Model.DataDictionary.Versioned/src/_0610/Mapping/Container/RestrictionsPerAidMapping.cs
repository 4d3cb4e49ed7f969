/*
 * Registers both directions of the AutoMapper map between the unversioned and the 0610 versioned
 * RestrictionsPerAid, with fields copied by matching member names.
 */
using Ep2DdUnverContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Ep2DdVerContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;

using AutoMapper;
using AutoMapper.Configuration;
using Ep2DdVerCommon = Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    public static class RestrictionsPerAidMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Ep2DdVerContainer.RestrictionsPerAid, Ep2DdUnverContainer.RestrictionsPerAid>()
                ;

            // ParentContainer and Ep2Extensions are excluded only toward the versioned type. The
            // mapper leaves them as the destination object was created.
            mapperCfg.CreateMap<Ep2DdUnverContainer.RestrictionsPerAid, Ep2DdVerContainer.RestrictionsPerAid>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
