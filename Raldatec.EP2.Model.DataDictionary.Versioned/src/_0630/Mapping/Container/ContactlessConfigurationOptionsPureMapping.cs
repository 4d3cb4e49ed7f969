/*
 * Registers two-way AutoMapper maps between the _0630 ContactlessConfigurationOptionsPure
 * container and the unversioned type of the same name.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;
    using AutoMapper;
    using AutoMapper.Configuration;
    using u = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

    public static class ContactlessConfigurationOptionsPureMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Members are matched by name, and none are ignored.
            mapperCfg.CreateMap<ContactlessConfigurationOptionsPure, u.ContactlessConfigurationOptionsPure>();

            // Ep2Extensions and ParentContainer on the _0630 result get no value from the source.
            mapperCfg.CreateMap<u.ContactlessConfigurationOptionsPure, ContactlessConfigurationOptionsPure>()
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); });
        }
    }
}
