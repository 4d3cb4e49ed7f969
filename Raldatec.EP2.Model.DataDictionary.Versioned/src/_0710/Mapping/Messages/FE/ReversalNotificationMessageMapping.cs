// ReSharper disable UnusedMember.Global

using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.FE
{
    /// <summary>
    /// Registers AutoMapper maps between the 0710 versioned FE reversal notification message and
    /// the unversioned flat ReversalNotification. The versioned message is an outer wrapper around
    /// a nested ReversalNotification body. Inbound, fields are lifted from that nested body, and
    /// its separate date and time are merged into one value by the shared converter. Outbound, the
    /// flat object maps onto the wrapper, whose body is built by the third map, which splits that
    /// value back into date and time.
    /// </summary>
    public static class ReversalNotificationMessageMapping
    {
        /// <summary>
        /// The converter instance is captured by the MapFrom lambdas, so it is the one used every
        /// time the built mapper runs.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Only Ep2SpecVersion is read from the wrapper itself, and every other member comes
            // from the nested body. Unmentioned destination members fall back to AutoMapper's name
            // matching.
            mapperCfg.CreateMap<ReversalNotificationMessage, DataDictionary.Unversioned.Messages.FE.ReversalNotification>()
                .ForMember(dst => dst.Ep2SpecVersion, opt => { opt.MapFrom(src => src.Ep2SpecVersion); })
                .ForMember(dst => dst.MessageNumber, opt => { opt.MapFrom(src => src.ReversalNotification.MessageNumber); })
                .ForMember(dst => dst.Ep2Extensions, opt => { opt.MapFrom(src => src.ReversalNotification.Ep2Extensions); })
                .ForMember(dst => dst.AcquirerId, opt => { opt.MapFrom(src => src.ReversalNotification.AcquirerId); })
                .ForMember(dst => dst.Aid, opt => { opt.MapFrom(src => src.ReversalNotification.Aid); })
                .ForMember(dst => dst.AuthorisationResponseCode, opt => { opt.MapFrom(src => src.ReversalNotification.AuthorisationResponseCode); })
                .ForMember(dst => dst.ContactlessKernelId, opt => { opt.MapFrom(src => src.ReversalNotification.ContactlessKernelId); })
                .ForMember(dst => dst.OriginalDataElements, opt => { opt.MapFrom(src => src.ReversalNotification.OriginalDataElements); })
                .ForMember(dst => dst.ReversalMessageReasonCode, opt => { opt.MapFrom(src => src.ReversalNotification.ReversalMessageReasonCode); })
                .ForMember(dst => dst.TerminalId, opt => { opt.MapFrom(src => src.ReversalNotification.TerminalId); })
                .ForMember(dst => dst.TransactionDateTime, opt => { opt.MapFrom(src => ep2DateTimeConverter.Convert(src.ReversalNotification.TransactionDate, src.ReversalNotification.TransactionTime)); })
                .ForMember(dst => dst.TransactionReferenceNumber, opt => { opt.MapFrom(src => src.ReversalNotification.TransactionReferenceNumber); })
                .ForMember(dst => dst.TransactionSequenceCounter, opt => { opt.MapFrom(src => src.ReversalNotification.TransactionSequenceCounter); });

            // The wrapper's Ep2Extensions is ignored because the flat object's extensions are
            // carried into the nested body by name matching in the map below. ReversalNotification
            // maps from the whole source object, so this map depends on that body map being
            // registered too.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.FE.ReversalNotification, ReversalNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(dst => dst.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(dst => dst.ReversalNotification, opt => { opt.MapFrom(src => src); });

            // Reverses the inbound Convert call: TransactionDate and TransactionTime are each
            // derived from the single TransactionDateTime, while the other members match by name.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.FE.ReversalNotification, DataDictionary.Versioned._0710.Messages.FE.ReversalNotification>()
                .ForMember(dst => dst.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(dst => dst.TransactionDate, opt => { opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)); })
                .ForMember(dst => dst.TransactionTime, opt => { opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)); });
        }
    }
}
