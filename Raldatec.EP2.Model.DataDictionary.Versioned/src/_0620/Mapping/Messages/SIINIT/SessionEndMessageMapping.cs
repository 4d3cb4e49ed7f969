/*
 * Registers two-way AutoMapper maps between the versioned SessionEndMessage wrapper and the flat
 * unversioned SessionEnd. Reading copies four fields out of the wrapper's nested SessionEnd, and
 * writing puts the flat object into that nested property through the third map.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using SessionEnd = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionEnd;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.SIINIT
{
    public static class SessionEndMessageMapping
    {
        public static void CreateMap (MapperConfigurationExpression mapperCfg)
        {
            // Every destination field is read through src.SessionEnd, so the values come from the
            // nested element and not from the wrapper itself.
            mapperCfg.CreateMap<SessionEndMessage, SessionEnd>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.SessionEnd.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.SessionEnd.TerminalId))
                .ForMember(dst => dst.TransactionSequenceCounter, opt => opt.MapFrom(src => src.SessionEnd.TransactionSequenceCounter))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.SessionEnd.MessageNumber))
                ;

            mapperCfg.CreateMap<SessionEnd, SessionEndMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.SessionEnd, opt => opt.MapFrom(src => src))
                ;

            // There are two classes that have the SessionEnd fields
            mapperCfg.CreateMap<SessionEnd, Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SIINIT.SessionEnd>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                ;

        }
    }
}
