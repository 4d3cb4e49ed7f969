using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.SIINIT
{
    /// <summary>
    /// Registers the AutoMapper maps between the 0610 wire classes for session end and the
    /// unversioned model, both ways.
    /// </summary>
    public static class SessionEndMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Wire to model: the wire message wraps an inner SessionEnd element, so each field is
            // read from that inner element; model members not listed are matched by name.
            mapperCfg.CreateMap<_0610.Messages.SIINIT.SessionEndMessage, DataDictionary.Unversioned.Messages.SIINIT.SessionEnd>()
                .ForMember(dst => ((SessionEnd)dst).AcquirerId, opt => opt.MapFrom(src => src.SessionEnd.AcquirerId))
                .ForMember(dst => ((SessionEnd)dst).TerminalId, opt => opt.MapFrom(src => src.SessionEnd.TerminalId))
                .ForMember(dst => ((SessionEnd)dst).TransactionSequenceCounter, opt => opt.MapFrom(src => src.SessionEnd.TransactionSequenceCounter))
                .ForMember(dst => ((SessionEnd)dst).MessageNumber, opt => opt.MapFrom(src => src.SessionEnd.MessageNumber));
             
            // Model to wire: the outer message gets its inner SessionEnd by mapping the whole
            // model object, which uses the map registered below.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.SIINIT.SessionEnd, _0610.Messages.SIINIT.SessionEndMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore()) // Will be ignored and filled in master mapping
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore()) // List of extensions is ignored. Mapping of extension-elements will be done seperately
                .ForMember(dst => dst.SessionEnd, opt => opt.MapFrom(src => src)); // Version unversion class

            // Inner element map relied on by the map above; parent link and extensions stay unset
            // here.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.SIINIT.SessionEnd, _0610.Messages.SIINIT.SessionEnd>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore()) // Will be ignored and filled in master mapping
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore()); // List of extensions is ignored. Mapping of extension-elements will be done seperately
        }
    }
}
