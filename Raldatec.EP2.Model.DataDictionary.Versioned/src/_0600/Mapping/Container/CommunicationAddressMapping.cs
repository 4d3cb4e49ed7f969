/*
 * Adds paired AutoMapper maps that carry CommunicationAddress from the 0600 form to the
 * unversioned form and back by matching property names.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
    public static class CommunicationAddressMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0600.Container.CommunicationAddress, Unversioned.Container.CommunicationAddress>();

            // The 0600 destination's ParentContainer and Ep2Extensions are ignored and left
            // untouched by this map.
            mapperCfg
                .CreateMap<Unversioned.Container.CommunicationAddress, Versioned._0600.Container.CommunicationAddress>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
