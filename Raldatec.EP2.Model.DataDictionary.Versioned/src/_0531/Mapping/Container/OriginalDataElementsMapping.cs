/*
 * Registers AutoMapper maps in both directions between the 0531 OriginalDataElements container and
 * the unversioned model, matching members by name apart from the ignored ones.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
    public static class OriginalDataElementsMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ContactlessKernelId, TransactionDateTime and TransactionReferenceNumber are not
            // filled from the 0531 container, so they keep their default values on the unversioned
            // object after mapping.
            mapperCfg.CreateMap<OriginalDataElements, Unversioned.Container.OriginalDataElements>()
                .ForMember(x => x.ContactlessKernelId, opt => opt.Ignore())
                .ForMember(x => x.TransactionDateTime, opt => opt.Ignore())
                .ForMember(x => x.TransactionReferenceNumber, opt => opt.Ignore());

            // The reverse map leaves ParentContainer and Ep2Extensions unset, and Ignore stops
            // validation from reporting them.
            mapperCfg.CreateMap<Unversioned.Container.OriginalDataElements, OriginalDataElements>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
