/*
 * Registers AutoMapper maps that convert between the 0720 versioned ResetTerminalAck message and
 * the unversioned ResetTerminalAck model, in both directions. Reading a versioned message flattens
 * its nested ResetTerminalAck body into the flat model. Writing one back nests the whole model
 * inside a new body using the third map.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.SICONFIG
{
	public static class ResetTerminalAckMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// SCId, TerminalId and MessageNumber are read from the nested body, not from the
			// message wrapper itself.
			mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SICONFIG.ResetTerminalAckMessage, Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ResetTerminalAck>()
				.ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ResetTerminalAck.SCId)) 
				.ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ResetTerminalAck.TerminalId)) 
				.ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ResetTerminalAck.MessageNumber)) ;
			// Mapping the source onto ResetTerminalAck hands the whole model to the body map
			// below. That map must sit in the same configuration, or this member cannot be
			// resolved.
			mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ResetTerminalAck, Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SICONFIG.ResetTerminalAckMessage>()
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore()) 
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore()) 
				.ForMember(dst => dst.ResetTerminalAck, opt => opt.MapFrom(src => src)) ;
			// Other body members are filled by matching names. Ep2Extensions and ParentContainer
			// are ignored, so they keep their defaults.
			mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ResetTerminalAck, Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SICONFIG.ResetTerminalAck>()
				.ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore()) 
				.ForPath(dst => dst.ParentContainer, opt => opt.Ignore()) ;
		}
	}
}
