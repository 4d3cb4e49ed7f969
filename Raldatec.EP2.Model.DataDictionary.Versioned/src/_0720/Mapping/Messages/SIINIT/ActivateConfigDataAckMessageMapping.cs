/*
 * Registers three AutoMapper maps between the unversioned ActivateConfigDataAck and the versioned
 * 0720 types. One flattens the message wrapper into the unversioned model, one builds the wrapper
 * from it, and one fills the inner versioned element. The wrapper map hands the whole source to
 * its nested property, so it depends on the inner-element map being registered in the same
 * configuration.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SIINIT;
using AutoMapper;
using AutoMapper.Configuration;
using ActivateConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataAck;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.SIINIT
{
    public static class ActivateConfigDataAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Unlike the error notification map, MessageNumber is copied here from the inner
            // element rather than ignored.
            mapperCfg.CreateMap<ActivateConfigDataAckMessage, ActivateConfigDataAck>()
                .ForMember(dst => dst.AcquirerId,
                    opt => opt.MapFrom(src => src.ActivateConfigDataAck.AcquirerId))
                .ForMember(dst => dst.TerminalId,
                    opt => opt.MapFrom(src => src.ActivateConfigDataAck.TerminalId))
                .ForMember(dst => dst.MessageNumber,
                    opt => opt.MapFrom(src => src.ActivateConfigDataAck.MessageNumber));

            // Ep2Extensions and ParentContainer are skipped and keep the wrapper's defaults. The
            // nested ActivateConfigDataAck is built from the whole unversioned object through the
            // map registered below.
            mapperCfg.CreateMap<ActivateConfigDataAck, ActivateConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.ActivateConfigDataAck,
                    opt => opt.MapFrom(src => src));

            // The target is fully qualified because the ActivateConfigDataAck alias names the
            // unversioned type; members other than the two ignored paths map by matching names.
            mapperCfg.CreateMap<ActivateConfigDataAck, Versioned._0720.Messages.SIINIT.ActivateConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
