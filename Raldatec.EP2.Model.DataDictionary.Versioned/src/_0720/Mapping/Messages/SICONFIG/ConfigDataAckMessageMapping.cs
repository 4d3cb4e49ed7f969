using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SICONFIG;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.SICONFIG
{
    /// <summary>
    /// Static class that contains methods for mapping between ConfigDataAckMessage and its business model counter part
    /// </summary>
    public static class ConfigDataAckMessageMapping
    {
        /// <summary>
        /// Creates the mapping rules between ConfigDataAckMessage and business model
        /// </summary>
        /// <param name="mapperCfg">Mapper configuration</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // versioned to unversioned
            // use to create model object from received message
            mapperCfg.CreateMap<ConfigDataAckMessage, Unversioned.Messages.SICONFIG.ConfigDataAck>()
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ConfigDataAck.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ConfigDataAck.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber));


            // unversioned to versioned
            // use to create message that is to be sent
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ConfigDataAck, ConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigDataAck, opt => opt.MapFrom(src => src));

            // Inner map used by the MapFrom(src => src) above: it fills the nested ConfigDataAck
            // of the outgoing message from the same business object, matching members by name.
            // AutoMapper throws if this map is absent when an outgoing message is mapped. Only the
            // parent link and extensions are skipped, so any other unmatched destination member
            // fails configuration validation, if validation is run, until it is mapped or ignored.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ConfigDataAck, ConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
