/*
 * Registers AutoMapper maps between the unversioned COI ConfigDataAck and the 0600 versioned
 * types. The versioned types are a message wrapper and the ConfigDataAck nested inside it.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.COI
{
    public static class ConfigDataAckMessageMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataAck, Versioned._0600.Messages.COI.ConfigDataAckMessage>()
            .ForMember(x => x.ParentContainer, opt => opt.Ignore())
            .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
            .ForMember(x => x.ConfigDataAck, opt => opt.MapFrom(y => y));

            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataAck, Versioned._0600.Messages.COI.ConfigDataAck>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // Flattens the wrapper back, reading MessageNumber, SCId and AcquirerId from its
            // nested ConfigDataAck.
            mapperCfg.CreateMap<Versioned._0600.Messages.COI.ConfigDataAckMessage, Unversioned.Messages.COI.ConfigDataAck>()
             .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber))
             .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataAck.SCId))
             .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataAck.AcquirerId));
        }
    }
}
