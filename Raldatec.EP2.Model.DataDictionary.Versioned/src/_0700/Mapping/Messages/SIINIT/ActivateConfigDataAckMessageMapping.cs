/*
 * Registers AutoMapper maps in both directions between the versioned activate-config-data
 * acknowledgement message and the unversioned acknowledgement model, where the versioned side
 * wraps its data in a nested ActivateConfigDataAck object.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.SIINIT

{
    public static class ActivateConfigDataAckMessageMapping

    {
        public static void CreateMap(global::AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // Unwraps the message: all three fields are read from the nested object.
            _ = mapperCfg.CreateMap<Model.DataDictionary.Versioned._0700.Messages.SIINIT.ActivateConfigDataAckMessage, Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataAck>()

                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ActivateConfigDataAck.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataAck.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataAck.MessageNumber))
            ;

            // Wraps the model: the whole unversioned object becomes the nested member, which
            // depends on the next map. Ep2Extensions and ParentContainer are ignored, so they stay
            // unset and do not fail validation.
            _ = mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataAck, Model.DataDictionary.Versioned._0700.Messages.SIINIT.ActivateConfigDataAckMessage>()

                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())

                .ForMember(dst => dst.ActivateConfigDataAck, opt => opt.MapFrom(src => src))
            ;

            // Fills the nested versioned object by matching member names, except for the two
            // ignored paths.
            _ = mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataAck, Model.DataDictionary.Versioned._0700.Messages.SIINIT.ActivateConfigDataAck>()

                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore())
            ;
        }
    }
}
