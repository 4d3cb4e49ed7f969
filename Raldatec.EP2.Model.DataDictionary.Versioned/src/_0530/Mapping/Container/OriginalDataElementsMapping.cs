/*
 * Registers a two-way AutoMapper map between the versioned and unversioned OriginalDataElements
 * containers, and each direction skips the members it does not fill.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container
{
    using AutoMapper;
    using AutoMapper.Configuration;
    using UnVersioned_Container = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
    using Versioned_Container = Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;

    public static class OriginalDataElementsMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ContactlessKernelId, TransactionDateTime and TransactionReferenceNumber are ignored,
            // so converting to the unversioned form leaves them at the new object's defaults, and
            // a round trip through these maps does not carry them.
            mapperCfg.CreateMap<Versioned_Container.OriginalDataElements, UnVersioned_Container.OriginalDataElements>()
                .ForMember(x => x.ContactlessKernelId, opt => opt.Ignore())
                .ForMember(x => x.TransactionDateTime, opt => opt.Ignore())
                .ForMember(x => x.TransactionReferenceNumber, opt => opt.Ignore());

            mapperCfg.CreateMap<UnVersioned_Container.OriginalDataElements, Versioned_Container.OriginalDataElements>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
