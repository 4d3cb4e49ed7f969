/*
 * Maps ContactlessConfigurationOptions between the _0630 and unversioned forms in both directions,
 * and each map leaves some members out.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    using AutoMapper;
    using AutoMapper.Configuration;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;
    using u = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

    public static class ContactlessConfigurationOptionsMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The unversioned ContactlessCashbackData is not filled when converting from _0630, so
            // it stays as the destination had it.
            mapperCfg.CreateMap<ContactlessConfigurationOptions, u.ContactlessConfigurationOptions>()
                .ForMember(x => x.ContactlessCashbackData, opt => { opt.Ignore(); });

            // On the way back, Ep2Extensions and ParentContainer are skipped.
            mapperCfg.CreateMap<u.ContactlessConfigurationOptions, ContactlessConfigurationOptions>()
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); });
        }
    }
}
