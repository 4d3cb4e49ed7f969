/*
 * Registers AutoMapper maps in both directions between the versioned 0730
 * RemoveConfigDataNotification message wrapper and the unversioned RemoveConfigDataNotification
 * model. Reading copies four values out of the wrapper's nested element into the flat model.
 * Writing builds a wrapper whose nested element comes from the third map, applied to the same flat
 * object.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.SICONFIG
{
	public static class RemoveConfigDataNotificationMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// RemoveConfigData is read from the nested element, together with SCId, TerminalId and
			// MessageNumber; the wrapper's own members are not used.
			mapperCfg.CreateMap<Model.DataDictionary.Versioned._0730.Messages.SICONFIG.RemoveConfigDataNotificationMessage, Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataNotification>()
				.ForMember(dst => dst.RemoveConfigData, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.RemoveConfigData))
				.ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.SCId))
				.ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.TerminalId))
				.ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.MessageNumber)); ;

			// The source object is passed unchanged to the nested element; ParentContainer and
			// Ep2Extensions are not filled and keep their default values.
			mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataNotification, Model.DataDictionary.Versioned._0730.Messages.SICONFIG.RemoveConfigDataNotificationMessage>()
				.ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
				.ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dest => dest.RemoveConfigDataNotification, opt => opt.MapFrom(src => src));

			// This map fills the nested element for the wrapper map above by matching member
			// names, skipping the two container members.
			mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataNotification, Model.DataDictionary.Versioned._0730.Messages.SICONFIG.RemoveConfigDataNotification>()
				.ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
				.ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
		}
	}
}
