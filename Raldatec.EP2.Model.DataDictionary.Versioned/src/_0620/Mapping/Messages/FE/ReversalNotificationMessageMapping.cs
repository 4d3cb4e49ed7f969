/*
 * Registers AutoMapper maps that convert the 0620 versioned reversal notification message to and
 * from the unversioned ReversalNotification model. Inbound, fields are flattened out of the
 * message's nested ReversalNotification body, and its separate date and time are merged into one
 * TransactionDateTime by the shared converter. Outbound takes two maps: the wrapper map fills its
 * body from the whole unversioned object, and the third map builds that body, so both must be
 * registered.
 */
using System;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.Extensions;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.FE
{
    public static class ReversalNotificationMessageMapping
    {
        /// <summary>
        /// The converter is captured by the lambdas, so it is called each time a mapping runs, not
        /// once at configuration.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Ep2Extensions comes from the body, not the wrapper. ContactlessKernelId is ignored,
            // so it keeps its default value in the unversioned result.
            mapperCfg.CreateMap<ReversalNotificationMessage, Unversioned.Messages.FE.ReversalNotification>()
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
                .ForMember(dst => dst.TransactionSequenceCounter, opt => opt.MapFrom(src => src.ReversalNotification.TransactionSequenceCounter));

            // The wrapper's ParentContainer and Ep2Extensions are left unset here; extensions are
            // carried only inside the body built by the next map.
            mapperCfg.CreateMap<Unversioned.Messages.FE.ReversalNotification, ReversalNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ReversalNotification, opt => opt.MapFrom(src => src));

            // Fields other than these three are matched by name. TransactionDateTime is split back
            // into the separate Ep2 date and time fields.
            mapperCfg.CreateMap<Unversioned.Messages.FE.ReversalNotification, _0620.Messages.FE.ReversalNotification>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dst => dst.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
        }
    }
}
