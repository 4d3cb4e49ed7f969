/*
 * Registers AutoMapper maps in both directions for the OriginalDataElements container between
 * version 0600 and the unversioned model. Each direction copies same-name properties and excludes
 * its own fixed set of destination members.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
    using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;

    public static class OriginalDataElementsMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // This map leaves ContactlessKernelId, TransactionDateTime and
            // TransactionReferenceNumber unset on the unversioned object, so anything that needs
            // them must fill them in separately.
            mapperCfg.CreateMap<Container.OriginalDataElements, Unversioned.Container.OriginalDataElements>()
                .ForMember(x => x.ContactlessKernelId, opt => opt.Ignore())
                .ForMember(x => x.TransactionDateTime, opt => opt.Ignore())
                .ForMember(x => x.TransactionReferenceNumber, opt => opt.Ignore());

            // In the reverse map, ParentContainer and Ep2Extensions stay untouched.
            mapperCfg
                .CreateMap<Unversioned.Container.OriginalDataElements, Container.OriginalDataElements>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
