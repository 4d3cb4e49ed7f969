/*
 * Registers the AutoMapper maps that convert the 0501 SessionEnd message both ways between the
 * versioned wrapper, whose fields sit in an inner SessionEnd object, and the flat unversioned
 * SessionEnd; they apply once a configuration is built from the passed expression.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using AutoMapper;
using AutoMapper.Configuration;
using ArgUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;
using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.SIINIT
{
    public static class SessionEndMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Flattening reads each field through the wrapper's inner SessionEnd.
            mapperCfg.CreateMap<Versioned._0501.Messages.SIINIT.SessionEndMessage, Unversioned.Messages.SIINIT.SessionEnd>()
                .ForMember(dst => dst.AcquirerId, opt => { opt.MapFrom(src => src.SessionEnd.AcquirerId); })
                .ForMember(dst => dst.TerminalId, opt => { opt.MapFrom(src => src.SessionEnd.TerminalId); })
                .ForMember(dst => dst.TransactionSequenceCounter, opt => { opt.MapFrom(src => src.SessionEnd.TransactionSequenceCounter);})
                .ForMember(dst => dst.MessageNumber, opt => { opt.MapFrom(src => src.SessionEnd.MessageNumber);});

            // Wrapping hands the whole source to the inner SessionEnd member, converted by the map
            // below; ParentContainer and Ep2Extensions stay at their defaults.
            mapperCfg.CreateMap<ArgUnversioned.Messages.SIINIT.SessionEnd, Versioned._0501.Messages.SIINIT.SessionEndMessage>()
                .ForMember(dst => dst.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(dst => dst.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(dst => dst.SessionEnd, opt => { opt.MapFrom((src => src)); });
            // Inner map for the wrapping step; other members match by name.
            mapperCfg.CreateMap<ArgUnversioned.Messages.SIINIT.SessionEnd, Versioned._0501.Messages.SIINIT.SessionEnd>()
                .ForMember(dst => dst.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(dst => dst.Ep2Extensions, opt => { opt.Ignore(); });
        }
    }
}
