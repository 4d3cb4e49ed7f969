using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    /// <summary>
    /// Unlike its siblings, the forward map here must ignore four neutral members that 0730 does
    /// not fill.
    /// </summary>
    public static class CommunicationAddressMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // IpAddress, IpPort, IsdnBNumber and PstnNumber stay at their defaults after mapping
            // from 0730, so callers must not expect values there.
            mapperCfg.CreateMap<_0730.Container.CommunicationAddress, Unversioned.Container.CommunicationAddress>()
                .ForMember(dst => dst.IpAddress, opt => opt.Ignore())   // Not used
                .ForMember(dst => dst.IpPort, opt => opt.Ignore())      // Not used
                .ForMember(dst => dst.IsdnBNumber, opt => opt.Ignore()) // Not used
                .ForMember(dst => dst.PstnNumber, opt => opt.Ignore()); // Not used

            // Reverse map:
            // - Map Ep2Extensions and ParentContainer to null because these properties are not set in the source
            mapperCfg.CreateMap<Unversioned.Container.CommunicationAddress, _0730.Container.CommunicationAddress>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())     // Not used
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());      // Not used
        }
    }
}
