/*
 * Registers AutoMapper maps that convert a reversal notification between the versioned 0610
 * message wrapper and the unversioned ReversalNotification model. Inbound, the nested element's
 * fields are lifted onto the flat model, and separate date and time values are merged into one
 * TransactionDateTime. Outbound, the wrapper's nested element is built by mapping the whole flat
 * model through the third map, which splits the timestamp back into date and time.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using ReversalNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.ReversalNotification;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.FE
{
  public static class ReversalNotificationMessageMapping
  {
    /// <summary>
    /// The converter is captured by the lambdas, so it runs each time a mapping executes, not once
    /// here. All three maps must be registered on the same configuration for the outbound wrapper
    /// map to find the nested element map.
    /// </summary>
    public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
    {
      // From Message format to "normal" format
      mapperCfg.CreateMap<ReversalNotificationMessage, ReversalNotification>()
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

      // From "normal" format to Message format
      mapperCfg.CreateMap<ReversalNotification, ReversalNotificationMessage>()
        .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
        .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
        .ForMember(dst => dst.ReversalNotification, opt => opt.MapFrom(src => src))
        ;

      // Members not listed here are matched by name under AutoMapper's default conventions. The
      // date and time are derived separately from the same TransactionDateTime, so they always
      // describe one instant.
      mapperCfg.CreateMap<ReversalNotification, _0610.Messages.FE.ReversalNotification>()
        .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
        .ForMember(dst => dst.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
        .ForMember(dst => dst.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
    }
  }
}
