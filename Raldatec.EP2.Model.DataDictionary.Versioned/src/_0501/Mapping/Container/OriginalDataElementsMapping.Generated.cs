/*
 * Registers AutoMapper maps in both directions between the versioned 0501 OriginalDataElements
 * container and its unversioned counterpart, on a configuration the caller supplies. Ignored
 * members are not filled and are excluded from AutoMapper's unmapped-member checks.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Container
{
    public static class OriginalDataElementsMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Versioned to unversioned: the kernel id, transaction date-time and reference number
            // stay at the new object's initial values.
            mapperCfg
                .CreateMap<DataDictionary.Versioned._0501.Container.OriginalDataElements, DataDictionary.Unversioned.Container.OriginalDataElements>()
                .ForMember(x => x.ContactlessKernelId, opt => opt.Ignore())
                .ForMember(x => x.TransactionDateTime, opt => opt.Ignore())
                .ForMember(x => x.TransactionReferenceNumber, opt => opt.Ignore())
                ;
            // Unversioned to versioned: ParentContainer and Ep2Extensions stay unset; other
            // members map by name.
            mapperCfg
                .CreateMap<DataDictionary.Unversioned.Container.OriginalDataElements, DataDictionary.Versioned._0501.Container.OriginalDataElements>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                ;
        }
    }
}
