/*
 * Sets up two-way AutoMapper maps between the 0620 and unversioned OriginalDataElements
 * containers. Only the direction into the unversioned model excludes members of its own.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public static class OriginalDataElementsMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ContactlessKernelId, TransactionDateTime and TransactionReferenceNumber are ignored,
            // so the unversioned result keeps its existing values for them.
            mapperCfg.CreateMap<Versioned._0620.Container.OriginalDataElements, Unversioned.Container.OriginalDataElements>()
                .ForMember(x => x.ContactlessKernelId, opt => opt.Ignore())
                .ForMember(x => x.TransactionDateTime, opt => opt.Ignore())
                .ForMember(x => x.TransactionReferenceNumber, opt => opt.Ignore())
                ;

            // Only ParentContainer and Ep2Extensions are ignored here, so every other 0620 member
            // must get its value from a same-named member.
            mapperCfg.CreateMap<Unversioned.Container.OriginalDataElements, Versioned._0620.Container.OriginalDataElements>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                ;
        }
    }
}
