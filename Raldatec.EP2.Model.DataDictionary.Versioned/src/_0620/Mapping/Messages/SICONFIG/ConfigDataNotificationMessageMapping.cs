/*
 * Registers three AutoMapper maps between the 0620 ConfigDataNotificationMessage wrapper, which
 * keeps its data in a nested ConfigDataNotification, and the flat unversioned
 * ConfigDataNotification. The first map lifts five nested fields to the top level. The second
 * builds the wrapper by handing the whole flat object to the nested member. That member is filled
 * by the third map.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.SICONFIG
{
    public static class ConfigDataNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The five fields are copied from the nested object. Besides the identifiers, this
            // includes the terminal configuration and acquirer init server data, which are carried
            // as whole values.
            mapperCfg.CreateMap<_0620.Messages.SICONFIG.ConfigDataNotificationMessage,
                        Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataNotification>()
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataNotification.SCId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
                .ForMember(dst => dst.TerminalConfigData, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalConfigData))
                .ForMember(dst => dst.AcquirerInitServerData, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerInitServerData))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalId))
                ;

            // ParentContainer and Ep2Extensions are ignored, so mapping leaves them as the new
            // wrapper sets them. The nested notification is mapped from the entire source object.
            mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataNotification,
                        _0620.Messages.SICONFIG.ConfigDataNotificationMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ConfigDataNotification, opt => opt.MapFrom(src => src))
                ;

            // Builds the nested notification by matching member names. Both container members are
            // excluded here too, so they are not read from the flat source.
            mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataNotification, _0620.Messages.SICONFIG.ConfigDataNotification>()                
               .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
               .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
               ;

        }
    }
}
