/*
 * Registers both AutoMapper directions for CommunicationAddress between the _0720 and unversioned
 * container types. Unlike its sibling mappings, the outgoing map also skips four destination
 * members, so converted addresses carry no IP, port, ISDN or PSTN values.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public static class CommunicationAddressMapping 
    {
	    public static void CreateMap(MapperConfigurationExpression mapperCfg)
	    {
		    // The four ignored unversioned members keep the destination's values, which are their
		    // defaults when AutoMapper creates a new object.
		    mapperCfg.CreateMap<CommunicationAddress, Unversioned.Container.CommunicationAddress>()
				.ForMember(dst => dst.IpAddress, opt => opt.Ignore())
				.ForMember(dst => dst.IpPort, opt => opt.Ignore())
				.ForMember(dst => dst.IsdnBNumber, opt => opt.Ignore())
				.ForMember(dst => dst.PstnNumber, opt => opt.Ignore());

		    // The return direction skips only the extension and parent-container members.
		    mapperCfg.CreateMap<Unversioned.Container.CommunicationAddress, CommunicationAddress>()
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore());

	    }
    }
}
