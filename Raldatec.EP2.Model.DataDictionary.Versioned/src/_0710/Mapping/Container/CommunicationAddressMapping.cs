/*
 * Converts a communication address between the 0710 container and the unversioned model, with
 * explicit skips in each direction. Because the Versioned._0710.Container namespace is imported,
 * both type names are fully qualified to pick the right class.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class CommunicationAddressMapping
    {                
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // IpAddress, IpPort, IsdnBNumber and PstnNumber on the unversioned result are not set
            // from a 0710 source and stay at their initial values.
            mapperCfg.CreateMap<Versioned._0710.Container.CommunicationAddress, Unversioned.Container.CommunicationAddress>()
                .ForMember(dst => dst.IpAddress, opt => { opt.Ignore(); })
                .ForMember(dst => dst.IpPort, opt => { opt.Ignore(); })
                .ForMember(dst => dst.IsdnBNumber, opt => { opt.Ignore(); })
                .ForMember(dst => dst.PstnNumber, opt => { opt.Ignore(); });

            mapperCfg.CreateMap<Unversioned.Container.CommunicationAddress, Versioned._0710.Container.CommunicationAddress>()
                .ForMember(dst => dst.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(dst => dst.Ep2Extensions, opt => { opt.Ignore(); });
        }
    }
}
