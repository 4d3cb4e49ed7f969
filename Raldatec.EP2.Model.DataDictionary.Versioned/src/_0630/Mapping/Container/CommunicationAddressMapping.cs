/*
 * Registers the _0630 CommunicationAddress container with AutoMapper in both directions against
 * the unversioned CommunicationAddress, on the configuration expression the caller passes in.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;
    using AutoMapper;
    using AutoMapper.Configuration;
    using u = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

    public static class CommunicationAddressMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<CommunicationAddress, u.CommunicationAddress>();

            // The destination's ParentContainer and Ep2Extensions are not filled from the
            // unversioned source.
            mapperCfg.CreateMap<u.CommunicationAddress, CommunicationAddress>()
                .ForMember(dst => dst.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(dst => dst.Ep2Extensions, opt => { opt.Ignore(); });
        }
    }
}
