/*
 * Registers AutoMapper maps in both directions between the versioned 0520 FE reversal notification
 * message, an outer message wrapping an inner ReversalNotification element, and the flat
 * unversioned ReversalNotification. Inbound, the inner element's fields are lifted onto the flat
 * object, and its separate date and time are merged into one TransactionDateTime. Outbound, the
 * flat object fills the wrapper by mapping itself into the inner element, where a second map
 * splits that value back into date and time. The converter passed in is captured by the mapping
 * lambdas and is used each time a mapping runs.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.FE
{
    public static class ReversalNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Ep2SpecVersion comes from the outer message, and every other mapped member comes
            // from the inner element. ContactlessKernelId is ignored, so this map never sets it.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.FE.ReversalNotificationMessage, Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.ReversalNotification>()
                .ForMember(dst => dst.Ep2SpecVersion, opt => opt.MapFrom(src => src.Ep2SpecVersion))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ReversalNotification.MessageNumber))
                .ForMember(dst => dst.Ep2Extensions, opt => opt.MapFrom(src => src.ReversalNotification.Ep2Extensions))
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ReversalNotification.AcquirerId))
                .ForMember(dst => dst.Aid, opt => opt.MapFrom(src => src.ReversalNotification.Aid))
                .ForMember(dst => dst.AuthorisationResponseCode, opt => opt.MapFrom(src => src.ReversalNotification.AuthorisationResponseCode))
                .ForMember(dst => dst.ContactlessKernelId, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalDataElements, opt => opt.MapFrom(src => src.ReversalNotification.OriginalDataElements))
                .ForMember(dst => dst.ReversalMessageReasonCode, opt => opt.MapFrom(src => src.ReversalNotification.ReversalMessageReasonCode))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ReversalNotification.TerminalId))
                .ForMember(dst => dst.TransactionDateTime, opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.ReversalNotification.TransactionDate, src.ReversalNotification.TransactionTime)))
                .ForMember(dst => dst.TransactionReferenceNumber, opt => opt.MapFrom(src => src.ReversalNotification.TransactionReferenceNumber))
                .ForMember(dst => dst.TransactionSequenceCounter, opt => opt.MapFrom(src => src.ReversalNotification.TransactionSequenceCounter)); ;

            // Mapping the whole source into ReversalNotification hands the work to the map below.
            // ParentContainer and the outer Ep2Extensions are left unset by this map.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.ReversalNotification, Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.FE.ReversalNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ReversalNotification, opt => opt.MapFrom(src => src));

            // Members not named here map by matching names under AutoMapper's convention. The
            // single TransactionDateTime is split into the separate Ep2 date and time fields.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.ReversalNotification, Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.FE.ReversalNotification>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dst => dst.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
        }
    }
}
