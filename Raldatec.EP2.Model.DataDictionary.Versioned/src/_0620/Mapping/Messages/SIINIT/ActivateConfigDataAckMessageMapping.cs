/*
 * Registers AutoMapper maps in both directions between the unversioned ActivateConfigDataAck model
 * and the 0620 versioned message. Reading flattens the message's inner ack into the model. Writing
 * wraps the model back into a message by mapping the whole model onto the inner ack, and that step
 * relies on the third map, from the model to the versioned inner ack type.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using ActivateConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataAck;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.SIINIT
{
    public static class ActivateConfigDataAckMessageMapping
    {
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Flattening direction, where AcquirerId, TerminalId and MessageNumber are taken from
            // the inner ack object.
            mapperCfg.CreateMap<ActivateConfigDataAckMessage, ActivateConfigDataAck>()
            .ForMember(dst => dst.AcquirerId
                , opt => { opt.MapFrom(src => src.ActivateConfigDataAck.AcquirerId); })
            .ForMember(dst => dst.TerminalId
                , opt => { opt.MapFrom(src => src.ActivateConfigDataAck.TerminalId); })
            .ForMember(dst => dst.MessageNumber
                , opt => { opt.MapFrom(src => src.ActivateConfigDataAck.MessageNumber); });

            // Wrapping direction, where Ep2Extensions and ParentContainer are left unset and the
            // source model itself becomes the inner ack.
            mapperCfg.CreateMap<ActivateConfigDataAck, ActivateConfigDataAckMessage>()
            .ForMember(dst => dst.Ep2Extensions
                , opt => { opt.Ignore(); })
            .ForMember(dst => dst.ParentContainer
                , opt => { opt.Ignore(); })
            .ForMember(dst => dst.ActivateConfigDataAck
                , opt => { opt.MapFrom(src => src); });

            // Needed by the wrapping map above, and it fills the versioned inner ack from the
            // model by matching names, skipping Ep2Extensions and ParentContainer.
            mapperCfg.CreateMap<ActivateConfigDataAck, Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SIINIT.ActivateConfigDataAck>()
            .ForPath(dst => dst.Ep2Extensions
                , opt => { opt.Ignore(); })
            .ForPath(dst => dst.ParentContainer
                , opt => { opt.Ignore(); });

        }

    }
}
