/*
 * Registers AutoMapper maps in both directions between the 0600 reset-terminal notification
 * message, which nests its fields in a ResetTerminalNotification element, and the flat unversioned
 * ResetTerminalNotification.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.SICONFIG
{
	public static class ResetTerminalNotificationMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Reads all three fields through the nested element; the wrapper adds nothing else to
			// the flat result.
			mapperCfg.CreateMap<Versioned._0600.Messages.SICONFIG.ResetTerminalNotificationMessage, Unversioned.Messages.SICONFIG.ResetTerminalNotification>()
				.ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ResetTerminalNotification.SCId))
				.ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ResetTerminalNotification.TerminalId))
				.ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ResetTerminalNotification.MessageNumber))
				;

			// Ignoring the parent and extension links keeps them unset and out of configuration
			// validation; the next map builds the nested element from the whole source.
			mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ResetTerminalNotification, Versioned._0600.Messages.SICONFIG.ResetTerminalNotificationMessage>()
				.ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
				.ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dest => dest.ResetTerminalNotification, opt => opt.MapFrom(src => src))
				;

			mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ResetTerminalNotification, Versioned._0600.Messages.SICONFIG.ResetTerminalNotification>()
				.ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
				.ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
				;
		}
	}
}
