/*
 * Registers AutoMapper maps both ways between the 0600 and unversioned
 * ContactlessConfigurationOptions. Unlike the plain name-matched maps, each direction ignores some
 * destination members, so a round trip does not carry every value.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
    public static class ContactlessConfigurationOptionsMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The contactless cashback, PAN retrieval and terminal risk management data are
            // ignored, so the unversioned result never gets them from this map.
            mapperCfg
                .CreateMap<Versioned._0600.Container.ContactlessConfigurationOptions, Unversioned.Container.ContactlessConfigurationOptions>()
                .ForMember(x => x.ContactlessCashbackData, opt => opt.Ignore())
                .ForMember(x => x.ContactlessPanRetrievalData, opt => opt.Ignore())
                .ForMember(x => x.ContactlessTerminalRiskManagementData, opt => opt.Ignore());

            // Going back to 0600, Ep2Extensions and ParentContainer are ignored in the same way.
            mapperCfg
                .CreateMap<Unversioned.Container.ContactlessConfigurationOptions, Versioned._0600.Container.ContactlessConfigurationOptions>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
