/*
 * Registers AutoMapper maps that convert the 0730 SICONFIG config data request in both directions
 * between its versioned message wrapper and the unversioned ConfigDataRequest. Reading flattens
 * the wrapper's nested request into the unversioned fields. Writing wraps the unversioned object
 * by passing it through a third map into the versioned nested request.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;

using AutoMapper;
using AutoMapper.Configuration;

using ConfigDataRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataRequest;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.SICONFIG
{
    public static class ConfigDataRequestMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Each destination field is read one level down, from the message's nested
			// ConfigDataRequest, rather than from the wrapper itself.
			mapperCfg.CreateMap<ConfigDataRequestMessage, ConfigDataRequest>()
				.ForMember(dest => dest.AcquirerId,
						  opt => opt.MapFrom(src => src.ConfigDataRequest.AcquirerId))

				.ForMember(dest => dest.AID,
						  opt => opt.MapFrom(src => src.ConfigDataRequest.AID))

				.ForMember(dest => dest.ConfigDataObject,
						  opt => opt.MapFrom(src => src.ConfigDataRequest.ConfigDataObject))

				.ForMember(dest => dest.ContactlessKernelId,
						  opt => opt.MapFrom(src => src.ConfigDataRequest.ContactlessKernelId))

				.ForMember(dest => dest.RID,
						  opt => opt.MapFrom(src => src.ConfigDataRequest.RID))

				.ForMember(dest => dest.SCId,
						  opt => opt.MapFrom(src => src.ConfigDataRequest.SCId))

				.ForMember(dest => dest.TerminalId,
						  opt => opt.MapFrom(src => src.ConfigDataRequest.TerminalId))

				.ForMember(dest => dest.MessageNumber,
						  opt => opt.MapFrom(src => src.ConfigDataRequest.MessageNumber))
				;

			// Mapping the whole source into the nested ConfigDataRequest property relies on the
			// unversioned-to-versioned request map registered below.
			mapperCfg.CreateMap<ConfigDataRequest, ConfigDataRequestMessage>()
				.ForMember(dest => dest.ParentContainer,
						  opt => opt.Ignore())

				.ForMember(dest => dest.Ep2Extensions,
						  opt => opt.Ignore())

				.ForMember(dest => dest.ConfigDataRequest,
						  opt => opt.MapFrom(src => src))
				;

			// ParentContainer and Ep2Extensions are ignored here and in the map above, so they
			// stay unset instead of being reported as unmapped.
			mapperCfg.CreateMap<ConfigDataRequest, _0730.Messages.SICONFIG.ConfigDataRequest>()
				.ForMember(dest => dest.ParentContainer,
						  opt => opt.Ignore())

				.ForMember(dest => dest.Ep2Extensions,
						  opt => opt.Ignore())
				;
		}
    }
}
