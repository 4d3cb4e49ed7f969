/*
 * Registers AutoMapper maps that convert SessionEnd messages between the 0530 versioned form and
 * the unversioned form. The versioned message wraps its fields in a nested SessionEnd object,
 * while the unversioned type holds them directly. Going to unversioned, five fields (SCId,
 * TerminalId, LocalDate, LocalTime, MessageNumber) are each read from that nested object. Going
 * back, the whole unversioned object becomes the source for the nested SessionEnd, which is then
 * converted by the third map, so both reverse maps must be registered together.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;
using SessionEndMessageVersioned = Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SICONFIG.SessionEndMessage;
using SessionEndUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.SessionEnd;
using SessionEndVersioned = Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SICONFIG.SessionEnd;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.SICONFIG
{
    /// <summary>
    /// Holds no state; its only job is to add the SessionEnd maps to a shared configuration.
    /// </summary>
    public static class SessionEndMessageMapping
    {
        /// <summary>
        /// Adds three maps to the given configuration, which callers build and own. ParentContainer
        /// and Ep2Extensions are ignored on both versioned targets, so they keep their default
        /// values rather than being filled from the unversioned source, which has no such data.
        /// Members without an explicit rule are matched by name.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            //_0530 -> Unversioned
            mapperCfg.CreateMap<SessionEndMessageVersioned, SessionEndUnversioned>()
                .ForMember(
                    dst => dst.SCId,
                    opt => opt.MapFrom(src => src.SessionEnd.SCId)
                )
                .ForMember(
                    dst => dst.TerminalId,
                    opt => opt.MapFrom(src => src.SessionEnd.TerminalId)
                )
                .ForMember(
                    dst => dst.LocalDate,
                    opt => opt.MapFrom(src => src.SessionEnd.LocalDate)
                )
                .ForMember(
                    dst => dst.LocalTime,
                    opt => opt.MapFrom(src => src.SessionEnd.LocalTime)
                )
                .ForMember(
                    dst => dst.MessageNumber,
                    opt => opt.MapFrom(src => src.SessionEnd.MessageNumber)
                );


            //Unversioned -> _0530
            mapperCfg.CreateMap<SessionEndUnversioned, SessionEndMessageVersioned>()
                .ForMember(
                    dest => dest.ParentContainer,
                    opt => opt.Ignore()
                )
                .ForMember(
                    dest => dest.Ep2Extensions,
                    opt => opt.Ignore()
                )
                .ForMember(
                    dest => dest.SessionEnd,
                    opt => opt.MapFrom(src => src)
                );

            //Unversioned -> _0530
            mapperCfg.CreateMap<SessionEndUnversioned, SessionEndVersioned>()
                .ForMember(
                    dest => dest.ParentContainer,
                    opt => opt.Ignore()
                )
                .ForMember(
                    dest => dest.Ep2Extensions,
                    opt => opt.Ignore()
                );
        }

    }
}
