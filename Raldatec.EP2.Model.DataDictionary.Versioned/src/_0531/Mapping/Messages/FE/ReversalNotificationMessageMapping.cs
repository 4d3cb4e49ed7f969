/*
 * Registers AutoMapper maps that convert a reversal notification between the 0531 versioned
 * message and the flat unversioned model, in both directions. Inbound, most fields come from the
 * nested ReversalNotification body and are flattened into the model, while the separate EP2 date
 * and time are merged into one TransactionDateTime. Outbound, the whole model is mapped into the
 * nested body, and that step uses the third map, which splits TransactionDateTime back into date
 * and time.
 */
using System;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;
using ReversalNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.ReversalNotification;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.FE
{
    public static class ReversalNotificationMessageMapping
    {
        /// <summary>
        /// The converter is captured by the MapFrom lambdas, so its methods run each time a mapping
        /// executes, not when this method registers the maps.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Ep2SpecVersion is read from the outer message and every other mapped member from the
            // inner body; ContactlessKernelId is ignored, so this map never sets it.
            mapperCfg.CreateMap<ReversalNotificationMessage, ReversalNotification>()
                .ForMember(dst => dst.Ep2SpecVersion,
                    opt => opt.MapFrom(src => src.Ep2SpecVersion))
                .ForMember(dst => dst.MessageNumber,
                    opt => opt.MapFrom(src => src.ReversalNotification.MessageNumber))
                .ForMember(dst => dst.Ep2Extensions,
                    opt => opt.MapFrom(src => src.ReversalNotification.Ep2Extensions))
                .ForMember(dst => dst.AcquirerId,
                    opt => opt.MapFrom(src => src.ReversalNotification.AcquirerId))
                .ForMember(dst => dst.Aid,
                    opt => opt.MapFrom(src => src.ReversalNotification.Aid))
                .ForMember(dst => dst.AuthorisationResponseCode,
                    opt => opt.MapFrom(src => src.ReversalNotification.AuthorisationResponseCode))
                .ForMember(dst => dst.ContactlessKernelId,
                    opt => opt.Ignore())
                .ForMember(dst => dst.OriginalDataElements,
                    opt => opt.MapFrom(src => src.ReversalNotification.OriginalDataElements))
                .ForMember(dst => dst.ReversalMessageReasonCode,
                    opt => opt.MapFrom(src => src.ReversalNotification.ReversalMessageReasonCode))
                .ForMember(dst => dst.TerminalId,
                    opt => opt.MapFrom(src => src.ReversalNotification.TerminalId))
                .ForMember(dst => dst.TransactionDateTime,
                    opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.ReversalNotification.TransactionDate, src.ReversalNotification.TransactionTime)))
                .ForMember(dst => dst.TransactionReferenceNumber,
                    opt => opt.MapFrom(src => src.ReversalNotification.TransactionReferenceNumber))
                .ForMember(dst => dst.TransactionSequenceCounter,
                    opt => opt.MapFrom(src => src.ReversalNotification.TransactionSequenceCounter));


            // MapFrom(src => src) sends the same flat model into the body, which only works
            // because the map registered below is in the same configuration.
            mapperCfg.CreateMap<ReversalNotification, ReversalNotificationMessage>()
                .ForMember(dst => dst.ParentContainer,
                    opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions,
                    opt => opt.Ignore())
                .ForMember(dst => dst.ReversalNotification,
                    opt => opt.MapFrom(src => src));

            // Fully qualified because the ReversalNotification alias names the unversioned type;
            // members not listed here are left to AutoMapper's name matching.
            mapperCfg.CreateMap<ReversalNotification, Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.FE.ReversalNotification>()
                .ForMember(dst => dst.ParentContainer,
                    opt => opt.Ignore())
                .ForMember(dst => dst.TransactionDate,
                    opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dst => dst.TransactionTime,
                    opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
        }
    }
}
