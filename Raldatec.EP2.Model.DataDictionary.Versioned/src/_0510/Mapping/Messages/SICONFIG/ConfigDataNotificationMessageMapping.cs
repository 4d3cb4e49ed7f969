/*
 * Registers three AutoMapper maps between the 0510 versioned config data notification message and
 * the unversioned ConfigDataNotification. The versioned message holds its data in a nested
 * ConfigDataNotification, so the forward map flattens that object's members onto the unversioned
 * type. Going back, the whole unversioned object becomes the nested member by way of the third
 * map. The reverse direction therefore works only when the second and third maps are registered on
 * the same configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Ep2Message = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Ep2VersionedModel = Raldatec.EP2.Model.DataDictionary.Versioned._0510;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.SICONFIG
{
    public static class ConfigDataNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Ep2VersionedModel.Messages.SICONFIG.ConfigDataNotificationMessage, Ep2Message.ConfigDataNotification>()
			    //In order to prevent infinitive loops between unversioned and 0510 message classes with their contained element classes, the 0510 ConfigDataNotificationMessageMapping and ConfigDataNotificationMessage only refer to the 0510 ConfigDataNotification class
			    //-> the ConfigDataNotificationMapping includes the mapping for the unversioned ConfigDataNotification class
			    .ForMember(dst => dst.SCId,
			               opt => opt.MapFrom(src => src.ConfigDataNotification.SCId))
			    .ForMember(dst => dst.MessageNumber,
			               opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
			    .ForMember(dst => dst.TerminalConfigData,
			               opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalConfigData))
			    .ForMember(dst => dst.AcquirerInitServerData,
			               opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerInitServerData))
			    .ForMember(dst => dst.TerminalId,
			               opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalId));

			mapperCfg.CreateMap<Ep2Message.ConfigDataNotification, Ep2VersionedModel.Messages.SICONFIG.ConfigDataNotificationMessage>()
				.ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
				.ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dest => dest.ConfigDataNotification, opt => opt.MapFrom(src => src));

			// ParentContainer and Ep2Extensions are ignored here as well, so neither the wrapper
			// nor the nested object gets them from the unversioned source.
			mapperCfg.CreateMap<Ep2Message.ConfigDataNotification, Ep2VersionedModel.Messages.SICONFIG.ConfigDataNotification>()
				.ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
				.ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
            
        }
    }
}
