/*
 * Registers two-way AutoMapper maps for OriginalDataElements between the 0510 versioned and
 * unversioned containers; each direction ignores a different set of members.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
    public static class OriginalDataElementsMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ContactlessKernelId, TransactionDateTime and TransactionReferenceNumber are never
            // filled from a 0510 source, so the unversioned result keeps its existing or default
            // values.
            mapperCfg.CreateMap<Versioned._0510.Container.OriginalDataElements, Unversioned.Container.OriginalDataElements>()
            .ForMember(x => x.ContactlessKernelId, opt => opt.Ignore())
            .ForMember(x => x.TransactionDateTime, opt => opt.Ignore())
            .ForMember(x => x.TransactionReferenceNumber, opt => opt.Ignore());

            // Going to 0510, ParentContainer and Ep2Extensions are left unset.
            mapperCfg.CreateMap<Unversioned.Container.OriginalDataElements, Versioned._0510.Container.OriginalDataElements>()
            .ForMember(x => x.ParentContainer, opt => opt.Ignore())
            .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
