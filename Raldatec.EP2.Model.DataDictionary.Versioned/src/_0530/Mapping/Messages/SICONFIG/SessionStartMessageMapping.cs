/*
 * Registers AutoMapper maps that convert SessionStart messages between the 0530 versioned form and
 * the unversioned form. The versioned message keeps its fields in a nested SessionStart object,
 * and the first map lifts ConfigDownloadMode, SCId, TerminalId and MessageNumber out of it into
 * the flat unversioned type. The reverse direction passes the whole unversioned object to the
 * nested SessionStart. That nested object is then converted by the third map, so these two maps
 * work as a pair.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;
using SessionStartMessageVersioned = Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SICONFIG.SessionStartMessage;
using SessionStartUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.SessionStart;
using SessionStartVersioned = Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SICONFIG.SessionStart;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.SICONFIG
{
    /// <summary>
    /// Stateless holder for the SessionStart maps, mirroring the SessionEnd mapping class.
    /// </summary>
    public static class SessionStartMessageMapping
    {
        /// <summary>
        /// Adds three maps to the caller's configuration. On both versioned targets, Ep2Extensions
        /// and ParentContainer are ignored and keep their default values. The inner-object map uses
        /// ForPath rather than ForMember for these exclusions, and its other members are matched by
        /// name.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            //_0530 -> Unversioned
            mapperCfg.CreateMap<SessionStartMessageVersioned, SessionStartUnversioned>()
                .ForMember(
                    dest => dest.ConfigDownloadMode,
                    opt => opt.MapFrom(src => src.SessionStart.ConfigDownloadMode)
                )
                .ForMember(
                    dest => dest.SCId,
                    opt => opt.MapFrom(src => src.SessionStart.SCId)
                )
                .ForMember(
                    dest => dest.TerminalId,
                    opt => opt.MapFrom(src => src.SessionStart.TerminalId)
                )
                .ForMember(
                    dest => dest.MessageNumber,
                    opt => opt.MapFrom(src => src.SessionStart.MessageNumber)
                );

            //Unversioned -> _0530
            mapperCfg.CreateMap<SessionStartUnversioned, SessionStartMessageVersioned>()
                .ForMember(
                    dst => dst.Ep2Extensions,
                    opt => opt.Ignore()
                )
                .ForMember(
                    dst => dst.ParentContainer,
                    opt => opt.Ignore()
                )
                .ForMember(
                    dst => dst.SessionStart,
                    opt => opt.MapFrom(src => src)
                );

            //Unversioned -> _0530
            mapperCfg.CreateMap<SessionStartUnversioned, SessionStartVersioned>()
                .ForPath(
                    dst => dst.Ep2Extensions,
                    opt => opt.Ignore()
                )
                .ForPath(
                    dst => dst.ParentContainer,
                    opt => opt.Ignore()
                );
        }
    }
}
