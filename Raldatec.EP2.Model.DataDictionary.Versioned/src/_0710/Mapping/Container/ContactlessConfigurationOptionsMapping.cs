/*
 * Sets up two AutoMapper maps for contactless configuration options, one from the 0710 container
 * to the unversioned type and one back.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class ContactlessConfigurationOptionsMapping
    {                
        /// <summary>
        /// Must run on the configuration expression before the MapperConfiguration is built from
        /// it, as maps added later are not picked up.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0710.Container.ContactlessConfigurationOptions, ContactlessConfigurationOptions>();
            mapperCfg.CreateMap<ContactlessConfigurationOptions, Versioned._0710.Container.ContactlessConfigurationOptions>()
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); });
        }
    }
}
