/*
 * Registers the CommunicationAddress map in both directions and ignores members on each side, so
 * some fields are lost in a round trip.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
    public static class CommunicationAddressMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // IpAddress, IpPort, IsdnBNumber and PstnNumber are never copied to the unversioned
            // address. They keep whatever values the destination object starts with, and
            // configuration validation does not flag them.
            mapperCfg.CreateMap<CommunicationAddress, Unversioned.Container.CommunicationAddress>()
                .ForMember(dst => dst.IpAddress, opt => opt.Ignore())
                .ForMember(dst => dst.IpPort, opt => opt.Ignore())
                .ForMember(dst => dst.IsdnBNumber, opt => opt.Ignore())
                .ForMember(dst => dst.PstnNumber, opt => opt.Ignore());
            mapperCfg.CreateMap<Unversioned.Container.CommunicationAddress, CommunicationAddress>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
