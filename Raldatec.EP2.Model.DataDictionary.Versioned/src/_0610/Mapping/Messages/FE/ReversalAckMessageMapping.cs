/*
 * Registers AutoMapper maps that convert the unversioned FE reversal acknowledgement to and from
 * the 0610 versioned value objects. Going FE to versioned, the outer message gets its nested
 * ReversalAck by passing the whole flat source to a second map from the same FE type to the nested
 * type. Going back, the map flattens that nested object: four fields are copied from it, and the
 * amount, reason code and currency are ignored, so they keep their default values.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.FE;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.FE
{
    public static class ReversalAckMessageMapping
    {
        #region Public methods

        /// <summary>
        /// Adds all three maps to the caller's configuration, so it must run before that
        /// configuration builds a mapper. The order of the three maps inside it does not matter,
        /// because AutoMapper resolves nested maps when the configuration is built. ParentContainer
        /// and Ep2Extensions are ignored on both versioned targets, so mapping never fills them and
        /// configuration validation does not report them as unmapped.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // FE --> VO
            mapperCfg
                .CreateMap
                    <
                        Unversioned.Messages.FE.ReversalAck,
                        ReversalAckMessage
                    >()

                .ForMember(
                    x => x.ParentContainer,
                    opt => opt.Ignore()
                )                

                .ForMember(
                    x => x.Ep2Extensions,
                    opt => opt.Ignore()
                )

                .ForMember(
                    x => x.ReversalAck,
                    opt => opt
                        .MapFrom(y => y)
                )
                ;

            // The outer map's MapFrom(y => y) for its ReversalAck member needs this map. Without
            // it, AutoMapper would have no map from the FE type to the nested type.
            mapperCfg
                .CreateMap
                    <
                        Unversioned.Messages.FE.ReversalAck,
                        ReversalAck
                    >()

                .ForMember(
                    x => x.ParentContainer,
                    opt => opt.Ignore()
                )

                .ForMember(
                    x => x.Ep2Extensions,
                    opt => opt.Ignore()
                )
                ;


            // VO --> FE
            mapperCfg
                .CreateMap
                    <
                        ReversalAckMessage,
                        Unversioned.Messages.FE.ReversalAck
                    >()                

                .ForMember(
                   dst => dst.AcquirerId,
                   opt => opt
                       .MapFrom(
                           src =>  src.ReversalAck.AcquirerId
                       )
                )

                .ForMember(
                   dst => dst.AmountAuthorised,
                   opt => opt
                       .Ignore()
                )

                .ForMember(
                   dst => dst.AuthorisationResult,
                   opt => opt
                       .MapFrom(
                           src => src.ReversalAck.AuthorisationResult
                       )
                )

                .ForMember(
                   dst => dst.MessageNumber,
                   opt => opt
                       .MapFrom(
                           src => src.ReversalAck.MessageNumber
                       )
                )

                .ForMember(
                   dst => dst.ReversalMessageReasonCode,
                   opt => opt
                       .Ignore()
                ) 

                .ForMember(
                   dst => dst.TerminalId,
                   opt => opt
                       .MapFrom(
                           src => src.ReversalAck.TerminalId
                       )
                )

                .ForMember(
                   dst => dst.TransactionCurrencyCode,
                   opt => opt
                       .Ignore()
                )                
                ;           
        }
        #endregion
    }
}
