/*
 * Adds AutoMapper maps in both directions between the _0620 and unversioned
 * ContactlessPanRetrievalData, with members matched by name.
 */
using AutoMapper;
using AutoMapper.Configuration;
using ContainerModel = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public static class ContactlessPanRetrievalDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Every unversioned member comes from the same-named _0620 member.
            mapperCfg.CreateMap<_0620.Container.ContactlessPanRetrievalData, ContainerModel.ContactlessPanRetrievalData>();

            // Mapping back skips Ep2Extensions and ParentContainer, leaving them as the
            // destination has them.
            mapperCfg.CreateMap<ContainerModel.ContactlessPanRetrievalData, _0620.Container.ContactlessPanRetrievalData>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
