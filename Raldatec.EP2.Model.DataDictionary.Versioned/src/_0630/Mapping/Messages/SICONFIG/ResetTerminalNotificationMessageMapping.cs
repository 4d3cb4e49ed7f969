/*
 * Adds the AutoMapper maps between the version 0630 ResetTerminalNotificationMessage wrapper and
 * the unversioned ResetTerminalNotification model, in both directions. The first map flattens the
 * wrapper by reading SCId, TerminalId and MessageNumber from its nested ResetTerminalNotification
 * member. The reverse direction is split over two maps: the wrapper map hands the whole source
 * object to its nested member, and the last map builds that nested object. Ep2Extensions and
 * ParentContainer exist only on the versioned side and are left unset by every reverse map.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.SICONFIG
{
    using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
    /// <summary>
    /// Mapping of the ResetTerminalNotificationMessage data model in version 0630.
    /// </summary>
    public static class ResetTerminalNotificationMessageMapping
    {
        /// <summary>
        /// Register all mappings defined by this mapper. 
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            //                              TSource                    TDestination //
            mapperCfg.CreateMap<ResetTerminalNotificationMessage, Unversioned.ResetTerminalNotification>()
                .ForMember(
                    dst => dst.SCId, 
                    opt => opt.MapFrom(src => src.ResetTerminalNotification.SCId))
                .ForMember(
                    dst => dst.TerminalId, 
                    opt => opt.MapFrom(src => src.ResetTerminalNotification.TerminalId))
                .ForMember(
                    dst => dst.MessageNumber, 
                    opt => opt.MapFrom(src => src.ResetTerminalNotification.MessageNumber))
                ;

            // Mapping the nested member from the whole source relies on the map below. Without
            // that map, AutoMapper would have no way to convert the unversioned object into the
            // nested type.
            mapperCfg.CreateMap<Unversioned.ResetTerminalNotification, ResetTerminalNotificationMessage>()
                .ForMember(
                    dest => dest.ParentContainer, 
                    opt => opt.Ignore())
                .ForMember(
                    dest => dest.Ep2Extensions,
                    opt => opt.Ignore())
                .ForMember(
                    dest => dest.ResetTerminalNotification, 
                    opt => opt.MapFrom(src => src))
                ;

            // Builds the nested versioned object from the unversioned one by matching member
            // names. The members ignored here have no counterpart in the unversioned model.
            mapperCfg.CreateMap<Unversioned.ResetTerminalNotification, ResetTerminalNotification>()
                .ForMember(
                    dest => dest.ParentContainer, 
                    opt => opt.Ignore())
                .ForMember(
                    dest => dest.Ep2Extensions, 
                    opt => opt.Ignore())
                ;
        }
    }
}
