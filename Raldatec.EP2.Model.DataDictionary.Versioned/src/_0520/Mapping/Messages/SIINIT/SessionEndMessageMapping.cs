/*
 * Registers AutoMapper maps that convert the 0520 SIINIT session-end message to and from the flat
 * unversioned SessionEnd DTO. The message is a wrapper that holds a nested SessionEnd element.
 * Reading flattens four fields of the element onto the DTO. Writing builds the wrapper and fills
 * its SessionEnd member by passing the whole DTO through the third map, which targets the element
 * type. All three maps must go into the same configuration, because the wrapper map relies on the
 * element map when it runs.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.SIINIT
{
    using global::AutoMapper;
    using global::AutoMapper.Configuration;

    using Raldatec.EP2.Common;
    using Raldatec.EP2.Model;
    using Raldatec.EP2.Model.DataDictionary;
    using Raldatec.EP2.Model.DataDictionary.Versioned;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0520;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT;
    using DTO = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;

    /// <summary>
    /// Holds only a static registration method and keeps no state of its own. Callers pass in the
    /// shared configuration expression before it is built into a mapper.
    /// </summary>
    public static class SessionEndMessageMapping
    {
        /// <summary>
        /// The mapper configuration is being extended..
        /// </summary>
        ///
        /// <param name="mapperCfg"> The mapper configuration. </param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            #region Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT.SessionEndMessage->Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionEnd

            // Wrapper to DTO: each field is read from the nested SessionEnd element, not from the
            // wrapper. For example, an element with TerminalId 7 gives a DTO with TerminalId 7.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT.SessionEndMessage, Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionEnd>()
                // SessionEnd.AcquirerId -> AcquirerId
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.SessionEnd.AcquirerId))

                // SessionEnd.TerminalId -> TerminalId
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.SessionEnd.TerminalId))

                // SessionEnd.TransactionSequenceCounter -> TransactionSequenceCounter
                .ForMember(dst => dst.TransactionSequenceCounter, opt => opt.MapFrom(src => src.SessionEnd.TransactionSequenceCounter))

                // SessionEnd.MessageNumber -> MessageNumber
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.SessionEnd.MessageNumber))

                ;
            #endregion Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT.SessionEndMessage->Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionEnd

            #region Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionEnd->Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT.SessionEndMessage

            // DTO to wrapper: the DTO itself is the source for the nested SessionEnd member, and
            // AutoMapper converts it through the element map registered below. ParentContainer and
            // Ep2Extensions are ignored, so the new wrapper keeps whatever it sets for them. They
            // are also not reported as unmapped when the configuration is validated.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionEnd, Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT.SessionEndMessage>()
                // ParentContainer -> ParentContainer
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore()) // _ -> ParentContainer [ignored or implicit]

                // Ep2Extensions -> Ep2Extensions
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore()) // _ -> Ep2Extensions [ignored or implicit]

                // _ -> [Message].SessionEnd
                .ForMember(dst => dst.SessionEnd, opt => opt.MapFrom(src => src))

                ;
            #endregion Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionEnd->Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT.SessionEndMessage

            #region Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionEnd->Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT.SessionEnd do not generate IncomingMapping ####

            // DTO to element: no field is listed, so AutoMapper copies members whose names match
            // and leaves out only the two ignored ones. Without this map, mapping the wrapper
            // above would fail because there would be no map for its SessionEnd member.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionEnd, Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT.SessionEnd>()
                // ParentContainer -> ParentContainer
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore()) // _ -> ParentContainer [ignored or implicit]

                // Ep2Extensions -> Ep2Extensions
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore()) // _ -> Ep2Extensions [ignored or implicit]

                ;
            #endregion Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionEnd->Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT.SessionEnd do not generate IncomingMapping ####
        }
    }
}
