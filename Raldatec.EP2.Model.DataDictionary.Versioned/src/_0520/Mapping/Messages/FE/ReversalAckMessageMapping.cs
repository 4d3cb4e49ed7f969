/*
 * Registers AutoMapper maps that convert the unversioned FE reversal acknowledgement to and from
 * the 0520 versioned classes. In the forward direction, the versioned wrapper message gets its
 * inner ReversalAck built from the whole source object through the second map. In the reverse
 * direction, four fields are read from the wrapper's inner ReversalAck and three destination
 * fields are left unset. Call this on the configuration before the mapper is built.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.FE;
using AutoMapper;
using AutoMapper.Configuration;
using ReversalAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.ReversalAck;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.FE
{
    public static class ReversalAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // MapFrom(y => y) hands the entire unversioned object to the nested ReversalAck
            // member, which AutoMapper then converts with the map registered next.
            mapperCfg.CreateMap<ReversalAck, ReversalAckMessage>()
                                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                                .ForMember(x => x.ReversalAck, opt => opt.MapFrom(y => y));

            // Other members are matched by name; the two container-related members are ignored.
            mapperCfg.CreateMap<ReversalAck, Model.DataDictionary.Versioned._0520.Messages.FE.ReversalAck>()
                                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            //Versioned to Unversioned
            mapperCfg.CreateMap<ReversalAckMessage, ReversalAck>()
                    .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ReversalAck.AcquirerId))
                    .ForMember(dst => dst.AmountAuthorised, opt => opt.Ignore())
                    .ForMember(dst => dst.AuthorisationResult, opt => opt.MapFrom(src => src.ReversalAck.AuthorisationResult))
                    .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ReversalAck.MessageNumber))
                    .ForMember(dst => dst.ReversalMessageReasonCode, opt => opt.Ignore())
                    .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ReversalAck.TerminalId))
                    .ForMember(dst => dst.TransactionCurrencyCode, opt => opt.Ignore());
        }
    }
}
