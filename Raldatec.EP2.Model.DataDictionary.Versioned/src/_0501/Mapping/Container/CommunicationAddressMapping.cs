/*
 * Adds name-matched AutoMapper maps in both directions between the _0501 versioned and unversioned
 * CommunicationAddress, taking effect when the mapper configuration is built.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Container
{
    public static class CommunicationAddressMapping
    {
        public static void CreateMap( MapperConfigurationExpression mapperCfg )
        {
            mapperCfg.CreateMap<Versioned._0501.Container.CommunicationAddress, Unversioned.Container.CommunicationAddress>();

            // Ignored members on a new versioned object keep whatever value it was constructed
            // with, rather than being copied from the source.
            mapperCfg.CreateMap<Unversioned.Container.CommunicationAddress, Versioned._0501.Container.CommunicationAddress>()
                     .ForMember(dst => dst.ParentContainer, opt => opt.Ignore()) // An internal EP2 reference
                     .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
