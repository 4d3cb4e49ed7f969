/*
 * Registers AutoMapper maps that turn the versioned SIINIT session-end message, which wraps a
 * nested SessionEnd element, into a flat unversioned SessionEnd and back. Call CreateMap on the
 * configuration expression before the mapper is built, because AutoMapper reads these maps only at
 * that point.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.SIINIT {
    public static class SessionEndMessageMapping {
        public static void CreateMap(MapperConfigurationExpression mapperCfg) {
            // Flattening: the four fields are read from the nested SessionEnd element, so a
            // message whose SessionEnd is null gives no values for them.
            mapperCfg.CreateMap<SessionEndMessage, Unversioned.Messages.SIINIT.SessionEnd>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.SessionEnd.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.SessionEnd.TerminalId))
                .ForMember(dst => dst.TransactionSequenceCounter, opt => opt.MapFrom(src => src.SessionEnd.TransactionSequenceCounter))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.SessionEnd.MessageNumber));

            // The whole flat object is passed as the source for the nested SessionEnd member,
            // which AutoMapper then fills using the map registered below. ParentContainer and
            // Ep2Extensions are left unset.
            mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Messages.SIINIT.SessionEnd, SessionEndMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.SessionEnd, opt => opt.MapFrom(src => src));

            // Members not ignored are matched by name, so the flat and nested types must keep the
            // same property names.
            mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Messages.SIINIT.SessionEnd, SessionEnd>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
