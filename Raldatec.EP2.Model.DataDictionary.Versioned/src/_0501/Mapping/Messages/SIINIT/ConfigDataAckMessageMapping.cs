/*
 * Registers AutoMapper maps that convert the unversioned SIINIT ConfigDataAck to and from the 0501
 * versioned message, which wraps the ack fields in a nested ConfigDataAck object; call it on the
 * configuration expression before the mapper is built.
 */
#region Imported Namespaces

#region Core Libraries
using System.Linq;
#endregion

#region Third Party Libraries
using AutoMapper;
using AutoMapper.Configuration;
#endregion
#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.SIINIT
{
    /// <summary>Class for config data ack message mapping.</summary>
    public static class ConfigDataAckMessageMapping
    {
        #region Public Methods
        /// <summary>Create map.</summary>
        /// <param name="mapperCfg">Mapper configuration expression. The root configuration for AutoMapper used to create and configure mapping from object to object.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Flattens the message by reading AcquirerId, TerminalId and MessageNumber from its
            // nested ConfigDataAck rather than from the message itself.
            mapperCfg.CreateMap<Versioned._0501.Messages.SIINIT.ConfigDataAckMessage, Unversioned.Messages.SIINIT.ConfigDataAck>()
          .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataAck.AcquirerId))
      .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataAck.TerminalId))
      .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber));

            // Wraps the flat ack by mapping the whole source into the nested ConfigDataAck, which
            // AutoMapper builds with the map registered below; the two envelope members stay
            // unset.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ConfigDataAck, Versioned._0501.Messages.SIINIT.ConfigDataAckMessage>()
      .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
      .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
            .ForMember(dst => dst.ConfigDataAck, opt => opt.MapFrom(src => src));

            // Builds the nested versioned ack, with other members matched by name and the
            // extension and parent members left unset.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ConfigDataAck, Versioned._0501.Messages.SIINIT.ConfigDataAck>()
      .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
      .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
        #endregion
    }
}
