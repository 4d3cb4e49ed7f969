/*
 * Registers three AutoMapper maps that convert between the version 0630 ResetTerminalAckMessage
 * wrapper and the unversioned ResetTerminalAck model. Going to the unversioned side, SCId,
 * TerminalId and MessageNumber are lifted out of the wrapper's nested ResetTerminalAck member.
 * Going back, the wrapper's nested member is filled by the third map. The Ep2Extensions and
 * ParentContainer members are left out of both reverse maps, so the caller must set them after
 * mapping if they are needed.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.SICONFIG
{
    using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
    /// <summary>
    /// Mapping of the ResetTerminalAckMessage data model in version 0630.
    /// </summary>
    public static class ResetTerminalAckMessageMapping
    {
        /// <summary>
        /// Register all mappings defined by this mapper. 
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            //                        TSource              TDestination //
            mapperCfg.CreateMap<ResetTerminalAckMessage, Unversioned.ResetTerminalAck>()
                .ForMember(
                    dest => dest.SCId, 
                    opt => opt.MapFrom(src => src.ResetTerminalAck.SCId))
                .ForMember(
                    dest => dest.TerminalId, 
                    opt => opt.MapFrom(src => src.ResetTerminalAck.TerminalId))
                .ForMember(
                    dest => dest.MessageNumber, 
                    opt => opt.MapFrom(src => src.ResetTerminalAck.MessageNumber))
                ;

            // The whole source object is passed as the value for the nested ResetTerminalAck
            // member, so AutoMapper converts it through the map registered next. Ignore keeps the
            // two wrapper-only members from being reported as unmapped when the configuration is
            // validated.
            mapperCfg.CreateMap<Unversioned.ResetTerminalAck, ResetTerminalAckMessage>()
                .ForMember(
                    dst => dst.Ep2Extensions, 
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.ParentContainer, 
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.ResetTerminalAck, 
                    opt => opt.MapFrom(src => src))
                ;

            // All members other than the two ignored here are matched by name, so SCId, TerminalId
            // and MessageNumber copy across without explicit rules.
            mapperCfg.CreateMap<Unversioned.ResetTerminalAck, ResetTerminalAck>()
                .ForPath(
                    dst => dst.Ep2Extensions, 
                    opt => opt.Ignore())
                .ForPath(
                    dst => dst.ParentContainer, 
                    opt => opt.Ignore())
                ;
        }
    }
}
