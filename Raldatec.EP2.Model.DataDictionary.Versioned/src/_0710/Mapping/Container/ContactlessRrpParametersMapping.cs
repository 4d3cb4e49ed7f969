/*
 * Registers the 0710-to-unversioned and unversioned-to-0710 maps for contactless Rrp parameters,
 * matching the remaining members by name.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class ContactlessRrpParametersMapping
    {                
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The unqualified target resolves to the Unversioned.Container type through the using
            // directive, since the 0710 container namespace is not imported.
            mapperCfg.CreateMap<Versioned._0710.Container.ContactlessRrpParameters, ContactlessRrpParameters>();
            mapperCfg.CreateMap<ContactlessRrpParameters, Versioned._0710.Container.ContactlessRrpParameters>()
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); });
        }
    }
}
