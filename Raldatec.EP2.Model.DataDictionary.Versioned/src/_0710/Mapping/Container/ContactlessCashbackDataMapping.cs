/*
 * Registers conversions for contactless cashback data in both directions between the unversioned
 * model and the 0710 container.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class ContactlessCashbackDataMapping
    {                
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Going into the 0710 type, Ep2Extensions and ParentContainer are skipped and left as
            // the destination holds them.
            mapperCfg.CreateMap<Unversioned.Container.ContactlessCashbackData, Versioned._0710.Container.ContactlessCashbackData>()
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); });
            
            mapperCfg.CreateMap<Versioned._0710.Container.ContactlessCashbackData, ContactlessCashbackData>();
        }
    }
}
