/*
 * Registers two-way AutoMapper maps between the versioned reversal notification message and the
 * unversioned ReversalNotification model. Inbound, the wrapper's own spec version is kept and the
 * other fields are taken from its nested ReversalNotification element, with the separate date and
 * time merged by the shared converter. Outbound, the flat model fills the wrapper, whose nested
 * element uses the third map to split the date-time back. CreateMap must be called on the
 * configuration before a mapper is built from it.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;
using messages = Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.FE;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.FE
{
    public static class ReversalNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            var classMapping = mapperCfg.CreateMap<messages.ReversalNotificationMessage, DataDictionary.Unversioned.Messages.FE.ReversalNotification>();
            // Only field read from the wrapper itself; all others come from the nested element.
            classMapping.ForMember(dst => dst.Ep2SpecVersion, opt => opt.MapFrom(src => src.Ep2SpecVersion));
            classMapping.ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ReversalNotification.MessageNumber));
            classMapping.ForMember(dst => dst.Ep2Extensions, opt => opt.MapFrom(src => src.ReversalNotification.Ep2Extensions));
            classMapping.ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ReversalNotification.AcquirerId));
            classMapping.ForMember(dst => dst.Aid, opt => opt.MapFrom(src => src.ReversalNotification.Aid));
            classMapping.ForMember(dst => dst.AuthorisationResponseCode, opt => opt.MapFrom(src => src.ReversalNotification.AuthorisationResponseCode));
            // No source is mapped, so this property keeps its default after inbound mapping.
            classMapping.ForMember(dst => dst.ContactlessKernelId, opt => opt.Ignore());
            classMapping.ForMember(dst => dst.OriginalDataElements, opt => opt.MapFrom(src => src.ReversalNotification.OriginalDataElements));
            classMapping.ForMember(dst => dst.ReversalMessageReasonCode, opt => opt.MapFrom(src => src.ReversalNotification.ReversalMessageReasonCode));
            classMapping.ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ReversalNotification.TerminalId));
            // Two source fields become one destination value; the reverse maps below split it with
            // ConvertToEp2Date and ConvertToEp2Time.
            classMapping.ForMember(dst => dst.TransactionDateTime, opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.ReversalNotification.TransactionDate, src.ReversalNotification.TransactionTime)));
            classMapping.ForMember(dst => dst.TransactionReferenceNumber, opt => opt.MapFrom(src => src.ReversalNotification.TransactionReferenceNumber));
            classMapping.ForMember(dst => dst.TransactionSequenceCounter, opt => opt.MapFrom(src => src.ReversalNotification.TransactionSequenceCounter));

            var classMapping2 = mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.FE.ReversalNotification, messages.ReversalNotificationMessage>();
            // ParentContainer is ignored, so the mapping leaves it unset.
            classMapping2.ForMember(dst => dst.ParentContainer, opt => opt.Ignore());
            classMapping2.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
            // The whole flat source goes to the nested element, which resolves through the map
            // registered below in the same configuration.
            classMapping2.ForMember(dst => dst.ReversalNotification, opt => opt.MapFrom(src => src));

            var classMapping3 = mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.FE.ReversalNotification, messages.ReversalNotification>();
            classMapping3.ForMember(dst => dst.ParentContainer, opt => opt.Ignore());
            // Date and time are derived separately from the single combined value.
            classMapping3.ForMember(dst => dst.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)));
            classMapping3.ForMember(dst => dst.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
        }
    }
}
