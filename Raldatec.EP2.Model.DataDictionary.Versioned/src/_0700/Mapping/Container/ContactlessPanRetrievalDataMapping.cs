/*
 * Registers two-way AutoMapper maps for ContactlessPanRetrievalData, which copy matching members
 * by name. On the way back, the versioned side's Ep2Extensions and ParentContainer are left unset.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
    public static class ContactlessPanRetrievalDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<ContactlessPanRetrievalData, Unversioned.Container.ContactlessPanRetrievalData>();
            mapperCfg.CreateMap<Unversioned.Container.ContactlessPanRetrievalData, ContactlessPanRetrievalData>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
