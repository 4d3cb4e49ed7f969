/*
 * Provides both conversion directions for contactless PAN retrieval data between the 0710
 * versioned container and the unversioned model.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class ContactlessPanRetrievalDataMapping
    {                
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0710.Container.ContactlessPanRetrievalData, ContactlessPanRetrievalData>();   
            // Ep2Extensions and ParentContainer are excluded going into the 0710 type, so mapping
            // onto an existing instance leaves those members unchanged.
            mapperCfg.CreateMap<ContactlessPanRetrievalData, Versioned._0710.Container.ContactlessPanRetrievalData>()
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); });
        }
    }
}
