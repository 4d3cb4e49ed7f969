/*
 * Adds the AutoMapper maps between the 0520 SIINIT session-start message and the unversioned
 * SessionStart DTO. The message wraps a SessionStart element. Its four fields, including
 * ConfigDownloadMode, are lifted onto the flat DTO on the way in. On the way out, the DTO is
 * mapped twice: once into the wrapper, and once more, through the third map, into the element that
 * fills the wrapper's SessionStart member. The wrapper map only works if the element map has been
 * added to the same configuration.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.SIINIT
{
    using global::AutoMapper;
    using global::AutoMapper.Configuration;

    using Raldatec.EP2.Common;
    using Raldatec.EP2.Model;
    using Raldatec.EP2.Model.DataDictionary;
    using Raldatec.EP2.Model.DataDictionary.Versioned;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0520;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT;
    using DTO = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;

    /// <summary>
    /// Stateless holder whose single method extends a configuration supplied by the caller. It has
    /// to run before that configuration is compiled into a mapper.
    /// </summary>
    public static class SessionStartMessageMapping
    {
        /// <summary>
        /// The mapper configuration is being extended..
        /// </summary>
        ///
        /// <param name="mapperCfg"> The mapper configuration. </param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            #region Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT.SessionStartMessage->Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionStart

            // Element fields are pulled up one level. For example, a message whose SessionStart
            // carries AcquirerId 3 and TerminalId 12 yields a DTO with those same two values.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT.SessionStartMessage, Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionStart>()
                // SessionStart.AcquirerId -> AcquirerId
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.SessionStart.AcquirerId))

                // SessionStart.ConfigDownloadMode -> ConfigDownloadMode
                .ForMember(dst => dst.ConfigDownloadMode, opt => opt.MapFrom(src => src.SessionStart.ConfigDownloadMode))

                // SessionStart.TerminalId -> TerminalId
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.SessionStart.TerminalId))

                // SessionStart.MessageNumber -> MessageNumber
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.SessionStart.MessageNumber))

                ;
            #endregion Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT.SessionStartMessage->Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionStart

            #region Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionStart->Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT.SessionStartMessage

            // The whole DTO is handed to the SessionStart member, and AutoMapper resolves that
            // step with the DTO-to-element map below. Ep2Extensions and ParentContainer have no
            // source, so they are ignored. They keep what the fresh wrapper holds and pass
            // configuration validation.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionStart, Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT.SessionStartMessage>()
                // Ep2Extensions -> Ep2Extensions
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore()) // _ -> Ep2Extensions [ignored or implicit]

                // ParentContainer -> ParentContainer
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore()) // _ -> ParentContainer [ignored or implicit]

                // _ -> [Message].SessionStart
                .ForMember(dst => dst.SessionStart, opt => opt.MapFrom(src => src))

                ;
            #endregion Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionStart->Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT.SessionStartMessage

            #region Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionStart->Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT.SessionStart IncomingMapping ####

            // Every other member is filled by AutoMapper's name matching. ForPath with Ignore
            // excludes the two members by destination path, leaving them as the new element sets
            // them.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionStart, Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT.SessionStart>()
                // Ep2Extensions -> Ep2Extensions
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore()) // _ -> Ep2Extensions [ignored or implicit]

                // ParentContainer -> ParentContainer
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore()) // _ -> ParentContainer [ignored or implicit]

                ;
            #endregion Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionStart->Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT.SessionStart IncomingMapping ####
        }
    }
}
