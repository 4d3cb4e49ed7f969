/*
 * Registers AutoMapper maps that convert the versioned 0730 RemoveConfigDataAck message wrapper to
 * and from the unversioned RemoveConfigDataAck model. Reading flattens the wrapper into the model.
 * Writing wraps the model again and uses the third map to build the nested element.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.SICONFIG
{
	public static class RemoveConfigDataAckMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// SCId, TerminalId and MessageNumber come from the wrapper's nested
			// RemoveConfigDataAck element, not from the wrapper itself.
			mapperCfg.CreateMap<Model.DataDictionary.Versioned._0730.Messages.SICONFIG.RemoveConfigDataAckMessage, Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataAck>()
				.ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.SCId))
				.ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.TerminalId))
				.ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataAck.MessageNumber));

			// MapFrom(src => src) passes the whole model to the nested element, which AutoMapper
			// fills through the map below; the ignored members stay unset.
			mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataAck, Model.DataDictionary.Versioned._0730.Messages.SICONFIG.RemoveConfigDataAckMessage>()
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.RemoveConfigDataAck, opt => opt.MapFrom(src => src));

			// Members with matching names are copied, and Ep2Extensions and ParentContainer are
			// left unset.
			mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataAck, Model.DataDictionary.Versioned._0730.Messages.SICONFIG.RemoveConfigDataAck>()
				.ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
		}
	}
}
