/*
 * Registers AutoMapper maps that convert the version 0700 FE reversal notification message to the
 * unversioned ReversalNotification model and back. Reading flattens the message's nested
 * ReversalNotification onto the flat model and joins its separate date and time into one
 * date-time. Writing fills the message's nested part from the whole model through a second map,
 * which splits that date-time back into date and time.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.Extensions;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.FE
{
    public static class ReversalNotificationMessageMapping
    {
        /// <summary>
        /// The lambdas capture ep2DateTimeConverter, so it is called each time a mapping runs, not
        /// when the maps are registered here.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Every field except Ep2SpecVersion comes from the nested ReversalNotification,
            // including Ep2Extensions. ContactlessKernelId is ignored, so it keeps its default
            // value after mapping.
            mapperCfg.CreateMap<_0700.Messages.FE.ReversalNotificationMessage, ReversalNotification>()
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

            // ParentContainer and the outer Ep2Extensions are ignored. MapFrom(src => src) passes
            // the whole model to the nested member, and the map below converts it.
            mapperCfg.CreateMap<ReversalNotification, _0700.Messages.FE.ReversalNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ReversalNotification, opt => opt.MapFrom(src => src));

            // Members other than ParentContainer, TransactionDate and TransactionTime are matched
            // by name.
            mapperCfg.CreateMap<ReversalNotification, _0700.Messages.FE.ReversalNotification>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dst => dst.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
        }
    }
}
