/*
 * Registers AutoMapper maps that convert the 0630 session-end message to and from its unversioned
 * form. The versioned message wraps an inner SessionEnd, while the unversioned type holds those
 * four fields directly. The outward map flattens the wrapper, and the return path uses two maps:
 * one builds the wrapper, and another builds the inner element it contains.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.SIINIT
{
    public static class SessionEndMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Flattening: each unversioned field is read through the wrapper's SessionEnd element,
            // so a versioned message with a null SessionEnd gives these members no source value.
            mapperCfg.CreateMap<DataDictionary.Versioned._0630.Messages.SIINIT.SessionEndMessage, DataDictionary.Unversioned.Messages.SIINIT.SessionEnd>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.SessionEnd.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.SessionEnd.TerminalId))
                .ForMember(dst => dst.TransactionSequenceCounter, opt => opt.MapFrom(src => src.SessionEnd.TransactionSequenceCounter))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.SessionEnd.MessageNumber))
                ;

            // SessionEnd is mapped from the whole source object, so AutoMapper uses the
            // unversioned-to-inner map below to build it. ParentContainer and Ep2Extensions are
            // ignored and stay unset.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.SIINIT.SessionEnd, DataDictionary.Versioned._0630.Messages.SIINIT.SessionEndMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.SessionEnd, opt => opt.MapFrom(src => src))
            ;

            // Builds the inner element by matching member names, with the container and extension
            // members left unset as on the wrapper.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.SIINIT.SessionEnd, DataDictionary.Versioned._0630.Messages.SIINIT.SessionEnd>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
            ;

        }
    }
}
