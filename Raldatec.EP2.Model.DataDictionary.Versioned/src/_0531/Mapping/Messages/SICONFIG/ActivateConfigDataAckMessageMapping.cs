using ModVersionedMsg = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG;
using ModUnversionedMsg = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Versioned = Raldatec.EP2.Model.DataDictionary.Versioned;
using ModVersion = Raldatec.EP2.Model.DataDictionary.Versioned._0531;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SICONFIG
{
    /// <summary>
    /// Registers the three maps that convert the activation acknowledgement between the versioned
    /// message envelope and the version-independent form.
    /// </summary>
    public static class ActivateConfigDataAckMessageMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<ModVersionedMsg.ActivateConfigDataAckMessage, ModUnversionedMsg.ActivateConfigDataAck>()
                .ForMember(dest => dest.SCId, opt =>
                {
                    // The versioned message wraps the payload in an inner ActivateConfigDataAck,
                    // so each field is read one level down; a null inner payload is left to
                    // AutoMapper's null handling.
                    opt.MapFrom(src => src.ActivateConfigDataAck.SCId);
                })
                .ForMember(dest => dest.TerminalId, opt =>
                {
                    opt.MapFrom(src => src.ActivateConfigDataAck.TerminalId);
                })
                .ForMember(dest => dest.MessageNumber, opt =>
                {
                    opt.MapFrom(src => src.ActivateConfigDataAck.MessageNumber);
                })
                ;

            
            mapperCfg.CreateMap<ModUnversionedMsg.ActivateConfigDataAck, ModVersionedMsg.ActivateConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore() /* Some mappings must be done by the Controling classes e.g. Actor */)
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore() /* Some mappings must be done by the Controling classes e.g. Actor */)
                .ForMember(dst => dst.ActivateConfigDataAck, opt =>
                {
                    // The flat unversioned object becomes the inner payload, which relies on the
                    // map registered next to build the inner ActivateConfigDataAck.
                    opt.MapFrom(src => src);
                })
                ;

            // Needed by the MapFrom above; without it, mapping to the envelope has no inner map to
            // use and fails.
            mapperCfg.CreateMap<ModUnversionedMsg.ActivateConfigDataAck, ModVersionedMsg.ActivateConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore() /* Some mappings must be done by the Controling classes e.g. Actor */)
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore() /* Some mappings must be done by the Controling classes e.g. Actor */)
                ;
        }
    }
}
