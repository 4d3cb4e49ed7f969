using ModVersionedMsg = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG;
using ModUnversionedMsg = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Versioned = Raldatec.EP2.Model.DataDictionary.Versioned;
using ModVersion = Raldatec.EP2.Model.DataDictionary.Versioned._0531;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SICONFIG
{
    /// <summary>
    /// Same three-map pattern as the acknowledgement mapping, applied to the activation
    /// notification.
    /// </summary>
    public static class ActivateConfigDataNotificationMessageMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<ModVersionedMsg.ActivateConfigDataNotificationMessage, ModUnversionedMsg.ActivateConfigDataNotification>()
                .ForMember(dst => dst.SCId, opt =>
                {
                    // Fields live inside the inner ActivateConfigDataNotification payload, so they
                    // are flattened out of it; the envelope's extensions and parent are not
                    // carried over.
                    opt.MapFrom(src => src.ActivateConfigDataNotification.SCId);
                })
                .ForMember(dst => dst.TerminalId, opt =>
                {
                    opt.MapFrom(src => src.ActivateConfigDataNotification.TerminalId);
                })
                .ForMember(dst => dst.MessageNumber, opt =>
                {
                    opt.MapFrom(src => src.ActivateConfigDataNotification.MessageNumber);
                })
                ;

            
            mapperCfg.CreateMap<ModUnversionedMsg.ActivateConfigDataNotification, ModVersionedMsg.ActivateConfigDataNotificationMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore() /* Some mappings must be done by the Controling classes e.g. Actor */)
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore() /* Some mappings must be done by the Controling classes e.g. Actor */)
                .ForMember(dest => dest.ActivateConfigDataNotification, opt =>
                {
                    // Passing the whole source makes AutoMapper use the unversioned-to-inner map
                    // below for the nested payload.
                    opt.MapFrom(src => src);
                })
                ;

            // Inner payload map; ParentContainer and Ep2Extensions are ignored here too, so
            // neither level is filled by mapping and the caller must set them.
            mapperCfg.CreateMap<ModUnversionedMsg.ActivateConfigDataNotification, ModVersionedMsg.ActivateConfigDataNotification>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore() /* Some mappings must be done by the Controling classes e.g. Actor */)
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore() /* Some mappings must be done by the Controling classes e.g. Actor */)
                ;
        }
    }
}
