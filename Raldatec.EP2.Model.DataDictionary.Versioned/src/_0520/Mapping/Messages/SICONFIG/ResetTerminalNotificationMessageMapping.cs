/*
 * Registers the AutoMapper maps that convert a reset-terminal notification between the flat
 * unversioned model and the 0520 versioned form, mirroring the acknowledgement mappings. The
 * versioned ResetTerminalNotificationMessage wraps an inner ResetTerminalNotification that carries
 * the actual fields. One map lifts those fields out of the wrapper. The other two rebuild the
 * wrapper and its inner object from the flat model. CreateMap has to be called on the
 * configuration expression before the mapper is created.
 */
using AutoMapper;
using AutoMapper.Configuration;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.SICONFIG
{
    using Versioned = Raldatec.EP2.Model.DataDictionary.Versioned._0520;
    using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;
    /// <summary>
    /// Contains all the mappings for the types in the "ResetTerminalNotificationMessage" namespace.
    /// </summary>
    public static class ResetTerminalNotificationMessageMapping
    {
        /// <summary>
        /// Creates the mappings for the types in the "ResetTerminalNotificationMessage" namespace.
        /// </summary>
        /// <param name="mapperCfg">Reference to the <see cref="AutoMapper.Configuration.MapperConfigurationExpression"/>.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            #region Unversioned ResetTerminalNotification

            // The three fields live on the inner ResetTerminalNotification, so each is read
            // through that property; if the inner object is null, AutoMapper's null-safe chain
            // gives the destination default values instead of throwing.
            mapperCfg.CreateMap<Versioned.Messages.SICONFIG.ResetTerminalNotificationMessage, Unversioned.Messages.SICONFIG.ResetTerminalNotification>()
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ResetTerminalNotification.SCId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ResetTerminalNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ResetTerminalNotification.MessageNumber));

            #endregion

            #region Versioned ResetTerminalNotificationMessage

            // The flat source is mapped as a whole onto the inner ResetTerminalNotification, which
            // depends on the inner-type map registered next; ParentContainer and Ep2Extensions
            // exist only on the versioned side and are ignored, so configuration validation does
            // not flag them.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ResetTerminalNotification, Versioned.Messages.SICONFIG.ResetTerminalNotificationMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ResetTerminalNotification, opt => opt.MapFrom(src => src));
            #endregion

            #region Versioned ResetTerminalNotification

            // Fields of the inner type that share names with the flat model are copied by
            // convention, and the two versioned-only members are left untouched.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ResetTerminalNotification, Versioned.Messages.SICONFIG.ResetTerminalNotification>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());

            #endregion
        }
    }
}
