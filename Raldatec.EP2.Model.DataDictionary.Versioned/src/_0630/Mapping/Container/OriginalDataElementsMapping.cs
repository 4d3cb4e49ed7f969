/*
 * Registers both directions of AutoMapper conversion for the OriginalDataElements container,
 * letting same-named members copy across while some members are excluded in each direction.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;
    using Unversioned = DataDictionary.Unversioned;
    using Unversioned_Container = DataDictionary.Unversioned.Container;

    public static class OriginalDataElementsMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ContactlessKernelId, TransactionDateTime and TransactionReferenceNumber get no value
            // when producing the unversioned form, so they keep their initial values there.
            mapperCfg.CreateMap<Container.OriginalDataElements, Unversioned_Container.OriginalDataElements>()
               .ForMember(x => x.ContactlessKernelId, opt => opt.Ignore())
               .ForMember(x => x.TransactionDateTime, opt => opt.Ignore())
               .ForMember(x => x.TransactionReferenceNumber, opt => opt.Ignore());

            // Mapping back to the versioned form ignores only ParentContainer and Ep2Extensions.
            mapperCfg.CreateMap<Unversioned_Container.OriginalDataElements, Container.OriginalDataElements>()
               .ForMember(x => x.ParentContainer, opt => opt.Ignore())
               .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
