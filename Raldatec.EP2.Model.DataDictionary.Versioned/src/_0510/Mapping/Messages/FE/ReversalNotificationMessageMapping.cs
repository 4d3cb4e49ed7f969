/*
 * Registers AutoMapper maps that translate a version-0510 FE reversal notification message to the
 * unversioned ReversalNotification model and back. Going in, the nested ReversalNotification
 * element is flattened into the model, and its separate transaction date and time are merged into
 * one TransactionDateTime by the shared converter. Going out, the model is placed into the
 * message's nested element by mapping the whole source object. That element is produced by the
 * third map, which splits TransactionDateTime back into date and time. CreateMap has to run on the
 * configuration before the mapper is built.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.Extensions;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.FE
{
    public static class ReversalNotificationMessageMapping
    {
        /// <summary>
        /// The converter is captured by the mapping lambdas and only called when an object is
        /// mapped, so it must remain usable for as long as the built mapper is used.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Only Ep2SpecVersion is read from the outer message; every other member comes from
            // the nested element. ContactlessKernelId is ignored, so on a newly created model it
            // keeps its type's default value.
            mapperCfg.CreateMap<_0510.Messages.FE.ReversalNotificationMessage, ReversalNotification>()
                .ForMember(
                    dst => dst.Ep2SpecVersion,
                    opt => opt.MapFrom(src => src.Ep2SpecVersion)
                )
                .ForMember(
                    dst => dst.MessageNumber,
                    opt => opt.MapFrom(src => src.ReversalNotification.MessageNumber)
                )
                .ForMember(
                    dst => dst.Ep2Extensions,
                    opt => opt.MapFrom(src => src.ReversalNotification.Ep2Extensions)
                )
                .ForMember(
                    dst => dst.AcquirerId,
                    opt => opt.MapFrom(src => src.ReversalNotification.AcquirerId)
                )
                .ForMember(
                    dst => dst.Aid,
                    opt => opt.MapFrom(src => src.ReversalNotification.Aid)
                )
                .ForMember(
                    dst => dst.AuthorisationResponseCode,
                    opt => opt.MapFrom(src => src.ReversalNotification.AuthorisationResponseCode)
                )
                .ForMember(
                    dst => dst.ContactlessKernelId,
                    opt => opt.Ignore()
                )
                .ForMember(
                    dst => dst.OriginalDataElements,
                    opt => opt.MapFrom(src => src.ReversalNotification.OriginalDataElements)
                )
                .ForMember(
                    dst => dst.ReversalMessageReasonCode,
                    opt => opt.MapFrom(src => src.ReversalNotification.ReversalMessageReasonCode)
                )
                .ForMember(
                    dst => dst.TerminalId,
                    opt => opt.MapFrom(src => src.ReversalNotification.TerminalId)
                )
                .ForMember(
                    dst => dst.TransactionDateTime,
                    opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.ReversalNotification.TransactionDate, src.ReversalNotification.TransactionTime))
                )
                .ForMember(
                    dst => dst.TransactionReferenceNumber,
                    opt => opt.MapFrom(src => src.ReversalNotification.TransactionReferenceNumber)
                )
                .ForMember(
                    dst => dst.TransactionSequenceCounter,
                    opt => opt.MapFrom(src => src.ReversalNotification.TransactionSequenceCounter)
                );

            // ParentContainer and the outer Ep2Extensions are left unset. MapFrom(src => src)
            // passes the whole model to the map registered below, which fills the nested element,
            // including any extensions matched there by name.
            mapperCfg.CreateMap<ReversalNotification, _0510.Messages.FE.ReversalNotificationMessage>()
                .ForMember(
                    dst => dst.ParentContainer,
                    opt => opt.Ignore()
                )
                .ForMember(
                    dst => dst.Ep2Extensions,
                    opt => opt.Ignore()
                )
                .ForMember(
                    dst => dst.ReversalNotification,
                    opt => opt.MapFrom(src => src)
                );

            // Members not listed here are matched by name under AutoMapper's convention.
            // TransactionDateTime is split by two separate converter calls, one for the date and
            // one for the time, which reverses the merge done on the inbound map.
            mapperCfg.CreateMap<ReversalNotification, _0510.Messages.FE.ReversalNotification>()
                .ForMember(
                    dst => dst.ParentContainer,
                    opt => opt.Ignore()
                )
                .ForMember(
                    dst => dst.TransactionDate,
                    opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime))
                )
                .ForMember(
                    dst => dst.TransactionTime,
                    opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime))
                );
        }
    }
}
