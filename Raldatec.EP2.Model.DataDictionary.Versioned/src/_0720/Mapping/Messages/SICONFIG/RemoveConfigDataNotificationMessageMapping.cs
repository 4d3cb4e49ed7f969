/*
 * Registers AutoMapper maps between the version 0720 remove-config-data notification, which holds
 * its content in an inner element, and the flat unversioned notification. The
 * versioned-to-unversioned map lifts the removal data, SCId, terminal id and message number out of
 * that element. The reverse map places the whole flat object inside the wrapper.
 */
using AutoMapper;
using AutoMapper.Configuration;
using USC = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using VSC = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.SICONFIG
{
    public static class RemoveConfigDataNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Every destination field is read through src.RemoveConfigDataNotification, so all
            // content comes from the inner element.
            mapperCfg.CreateMap<VSC.RemoveConfigDataNotificationMessage, USC.RemoveConfigDataNotification>()
            .ForMember(dst => dst.RemoveConfigData, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.RemoveConfigData))
            .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.SCId))
            .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.TerminalId))
            .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.MessageNumber));


            mapperCfg.CreateMap<USC.RemoveConfigDataNotification, VSC.RemoveConfigDataNotificationMessage>()
            .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
            .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
            .ForMember(dest => dest.RemoveConfigDataNotification, opt => opt.MapFrom(src => src));
            
            // Extension and parent fields are ignored because the flat type has nothing to fill
            // them.
            mapperCfg.CreateMap<USC.RemoveConfigDataNotification, VSC.RemoveConfigDataNotification>()
            .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
            .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
            
        }
        
        
        
    }
    
}
