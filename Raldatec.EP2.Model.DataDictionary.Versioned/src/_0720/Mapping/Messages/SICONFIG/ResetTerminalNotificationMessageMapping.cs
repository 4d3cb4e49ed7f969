/*
 * Registers AutoMapper maps that convert between the 0720 versioned ResetTerminalNotification
 * message and the unversioned ResetTerminalNotification model, in both directions. They follow the
 * same pattern as the ResetTerminalAck maps. In the versioned-to-unversioned direction, three
 * fields are lifted out of the nested notification body. In the reverse direction, the wrapper
 * receives the whole model as its body through the last map.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.SICONFIG
{
	public static class ResetTerminalNotificationMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Only SCId, TerminalId and MessageNumber are copied, and each comes from
			// src.ResetTerminalNotification.
			mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SICONFIG.ResetTerminalNotificationMessage, Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ResetTerminalNotification>()
				.ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ResetTerminalNotification.SCId)) 
				.ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ResetTerminalNotification.TerminalId)) 
				.ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ResetTerminalNotification.MessageNumber)) ;
			// The wrapper's ParentContainer and Ep2Extensions stay unset. Its body is built from
			// the entire source object by the body map registered next.
			mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ResetTerminalNotification, Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SICONFIG.ResetTerminalNotificationMessage>()
				.ForMember(dest => dest.ParentContainer, opt => opt.Ignore()) 
				.ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore()) 
				.ForMember(dest => dest.ResetTerminalNotification, opt => opt.MapFrom(src => src)) ;
			// Remaining body members match by name. ParentContainer and Ep2Extensions are
			// excluded, so configuration validation does not flag them as unmapped.
			mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ResetTerminalNotification, Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SICONFIG.ResetTerminalNotification>()
				.ForMember(dest => dest.ParentContainer, opt => opt.Ignore()) 
				.ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore()) ;
		}
	}
}
