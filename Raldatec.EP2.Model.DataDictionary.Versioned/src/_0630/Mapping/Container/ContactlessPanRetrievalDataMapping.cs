/*
 * Lets AutoMapper convert ContactlessPanRetrievalData between its _0630 and unversioned forms, in
 * either direction, once the configuration expression is built.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;
    using AutoMapper;
    using AutoMapper.Configuration;
    using u = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

    public static class ContactlessPanRetrievalDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<ContactlessPanRetrievalData, u.ContactlessPanRetrievalData>();

            // ParentContainer and Ep2Extensions are excluded here and stay as the new _0630 object
            // holds them.
            mapperCfg.CreateMap<u.ContactlessPanRetrievalData, ContactlessPanRetrievalData>()
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); });
        }
    }
}
