/*
 * Registers the AutoMapper maps that convert between the 0730 session-end message and the flat
 * unversioned SessionEnd, in both directions. In the 0730 message, the fields sit inside a nested
 * SessionEnd element. Reading the message flattens that element into the unversioned object.
 * Writing goes the other way: the second map builds the message wrapper, and the third map fills
 * its inner element from the same flat object.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SIINIT;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.SIINIT
{
    public static class SessionEndMessageMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // All four destination fields are read one level down, from the nested SessionEnd
            // element.
            mapperCfg.CreateMap<SessionEndMessage, DataDictionary.Unversioned.Messages.SIINIT.SessionEnd>()
                .ForMember(dst => dst.AcquirerId,
                    opt => opt.MapFrom(src => src.SessionEnd.AcquirerId))
                .ForMember(dst => dst.TerminalId,
                    opt => opt.MapFrom(src => src.SessionEnd.TerminalId))
                .ForMember(dst => dst.TransactionSequenceCounter,
                    opt => opt.MapFrom(src => src.SessionEnd.TransactionSequenceCounter))
                .ForMember(dst => dst.MessageNumber,
                    opt => opt.MapFrom(src => src.SessionEnd.MessageNumber));

            // Mapping the whole source onto the SessionEnd member hands that element to the map
            // registered below.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.SIINIT.SessionEnd, DataDictionary.Versioned._0730.Messages.SIINIT.SessionEndMessage>()
                .ForMember(dst => dst.ParentContainer,
                    opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions,
                    opt => opt.Ignore())
                .ForMember(dst => dst.SessionEnd,
                    opt => opt.MapFrom(src => src));

            // The remaining members match by name, while ParentContainer and Ep2Extensions are
            // left unset.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.SIINIT.SessionEnd, DataDictionary.Versioned._0730.Messages.SIINIT.SessionEnd>()
                .ForMember(dst => dst.ParentContainer,
                    opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions,
                    opt => opt.Ignore());
        }
    }
}
