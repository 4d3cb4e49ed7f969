/*
 * Registers AutoMapper maps that convert a reversal notification between the version 0600 message
 * wrapper and the unversioned model, in both directions. Going to the unversioned form, fields are
 * lifted out of the nested ReversalNotification element, and its separate date and time are merged
 * into one TransactionDateTime. Going back, the wrapper map hands the whole unversioned object to
 * its ReversalNotification member, which AutoMapper then fills through the third map that splits
 * the date-time again. All three maps must be added before a MapperConfiguration is built from
 * this expression.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.Extensions;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.FE
{
    /// <summary>
    /// Definition of mapping ReversalNotification 
    /// </summary>
    public static class ReversalNotificationMessageMapping
    {
        /// <summary>
        /// The converter is captured by the mapping lambdas, so the same instance is used each time
        /// a mapped object is converted, not just during registration.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg,
                                     Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Only Ep2SpecVersion is read from the wrapper itself; every other mapped field comes
            // from the nested ReversalNotification element. ContactlessKernelId is ignored, so it
            // keeps the destination's default value.
            mapperCfg.CreateMap<ReversalNotificationMessage,
                                Unversioned.Messages.FE.ReversalNotification>()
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
                                opt => opt.Ignore()) // no mapping in v0600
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

            // ParentContainer and Ep2Extensions are ignored on the wrapper. Extensions are carried
            // on the nested element instead, where the forward map also reads them. Mapping src
            // onto ReversalNotification makes AutoMapper look up the map registered below for the
            // nested type.
            mapperCfg.CreateMap<Unversioned.Messages.FE.ReversalNotification,
                                ReversalNotificationMessage>()
                     .ForMember(dst => dst.ParentContainer,
                                opt => opt.Ignore())
                     .ForMember(dst => dst.Ep2Extensions,
                                opt => opt.Ignore())
                     .ForMember(dst => dst.ReversalNotification,
                                opt => opt.MapFrom(src => src));

            // Members listed here are ignored or use the converter; any member not listed is
            // matched by name. The single TransactionDateTime is split by the converter into the
            // separate date and time fields, which the forward map joins again.
            mapperCfg.CreateMap<Unversioned.Messages.FE.ReversalNotification,
                                _0600.Messages.FE.ReversalNotification>()
                     .ForMember(dst => dst.ParentContainer,
                                opt => opt.Ignore())
                     .ForMember(dst => dst.TransactionDate,
                                opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                     .ForMember(dst => dst.TransactionTime,
                                opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
        }
    }
}
