/*
 * Registers AutoMapper maps that convert between the versioned 0620 COI config-data request
 * message, which wraps its fields in a nested ConfigDataRequest, and the flat unversioned
 * ConfigDataRequest, in both directions.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.COI;
using ConfigDataRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataRequest;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.COI
{
    public static class ConfigDataRequestMessageMapping
    {
        /// <summary>
        /// Registers all three maps on one configuration, because the wrapping map below depends on
        /// the inner-object map also being registered there.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
			// Flattens the message by reading each field from its nested request;
			// ContactlessKernelId is ignored, so it keeps its default value.
			mapperCfg.CreateMap<ConfigDataRequestMessage, ConfigDataRequest>()
				.ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataRequest.AcquirerId))
				.ForMember(dst => dst.CommunicationType, opt => opt.MapFrom(src => src.ConfigDataRequest.CommunicationType))
				.ForMember(dst => dst.ConfigDataObject, opt => opt.MapFrom(src => src.ConfigDataRequest.ConfigDataObject))
				.ForMember(dst => dst.ContactlessKernelId, opt => opt.Ignore())
				.ForMember(dst => dst.DataRequestType, opt => opt.MapFrom(src => src.ConfigDataRequest.DataRequestType))
				.ForMember(dst => dst.MerchantId, opt => opt.MapFrom(src => src.ConfigDataRequest.MerchantId))
				.ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataRequest.MessageNumber))
				.ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataRequest.SCId))
				.ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataRequest.TerminalId));

			// Wraps the flat request by mapping the whole source into the nested
			// ConfigDataRequest, which AutoMapper resolves through the map that follows.
			mapperCfg.CreateMap<ConfigDataRequest, ConfigDataRequestMessage>()
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dst => dst.ConfigDataRequest, opt => opt.MapFrom(src => src));
			// Any member not configured here is matched by name.
			mapperCfg.CreateMap<ConfigDataRequest, Versioned._0620.Messages.COI.ConfigDataRequest>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
