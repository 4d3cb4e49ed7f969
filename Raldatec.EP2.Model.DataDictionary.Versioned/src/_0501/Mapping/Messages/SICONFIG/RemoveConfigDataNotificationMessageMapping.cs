/*
 * Registers the AutoMapper maps that convert the 0501 versioned remove-config-data notification to
 * and from the flat unversioned form. Going one way, the maps read the versioned message's fields
 * out of its nested RemoveConfigDataNotification body. Going back, they wrap the flat object again
 * through a second body-level map. All three maps must be registered on the same configuration,
 * because the wrapper map depends on the body map.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.SICONFIG
{
    public static class RemoveConfigDataNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Flattens the wrapper. The list of data to remove and the three identifying fields
            // are each taken from the nested notification body, not from the wrapper.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SICONFIG.RemoveConfigDataNotificationMessage, Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataNotification>()
                .ForMember(dst => dst.RemoveConfigData, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.RemoveConfigData))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.SCId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.MessageNumber));

            // Uses the whole flat source as the value for the nested body, so AutoMapper converts
            // it with the next map. ParentContainer and Ep2Extensions are ignored because the flat
            // form has no counterpart for them.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataNotification, Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SICONFIG.RemoveConfigDataNotificationMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.RemoveConfigDataNotification, opt => opt.MapFrom(src => src)
                );

            // Maps the flat notification onto the versioned body by matching member names, which
            // also carries the list of data to remove.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataNotification, Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SICONFIG.RemoveConfigDataNotification>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
