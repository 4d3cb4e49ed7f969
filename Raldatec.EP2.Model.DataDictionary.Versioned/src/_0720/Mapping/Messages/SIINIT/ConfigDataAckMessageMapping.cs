/*
 * Registers AutoMapper maps between the versioned 0720 ConfigDataAck message, its ConfigDataAck
 * container and the unversioned ConfigDataAck. Reading flattens the three identifiers from the
 * container. Writing passes the whole unversioned object into the container map, so all three maps
 * belong on one configuration.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.SIINIT
{
    public static class ConfigDataAckMessageMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            #region Message

            // Identifiers are read from the nested container, not from the message wrapper.
            mapperCfg
                .CreateMap<DataDictionary.Versioned._0720.Messages.SIINIT.ConfigDataAckMessage, DataDictionary.Unversioned.Messages.SIINIT.ConfigDataAck>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataAck.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataAck.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber));

            // MapFrom(src => src) relies on the container map registered next. Ep2Extensions and
            // ParentContainer stay unset.
            mapperCfg
                .CreateMap<DataDictionary.Unversioned.Messages.SIINIT.ConfigDataAck, DataDictionary.Versioned._0720.Messages.SIINIT.ConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigDataAck, opt => opt.MapFrom(src => src));


            // Fields are matched by name, and the two container-link members are ignored.
            mapperCfg
            .CreateMap<DataDictionary.Unversioned.Messages.SIINIT.ConfigDataAck, DataDictionary.Versioned._0720.Messages.SIINIT.ConfigDataAck>()
            .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
            .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
            #endregion
        }
    }
}
