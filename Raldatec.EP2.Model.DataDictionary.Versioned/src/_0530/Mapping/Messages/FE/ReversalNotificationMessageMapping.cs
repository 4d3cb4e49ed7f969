/*
 * Registers AutoMapper maps that convert a reversal notification between two shapes. One is the
 * 0530 form, where a message envelope holds a nested ReversalNotification body with separate date
 * and time fields. The other is the unversioned flat model, which has a single
 * TransactionDateTime. Reading flattens the body into the model. Writing uses two maps: the
 * envelope map hands the whole model to the body map, which splits the timestamp back apart. All
 * three maps share the date-time converter passed in.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.FE
{
  public static class ReversalNotificationMessageMapping
  {
    /// <summary>
    /// Call this on the configuration before the mapper is built; the converter is captured by the
    /// mapping lambdas and used each time a map runs.
    /// </summary>
    public static void CreateMap
    (
      MapperConfigurationExpression mapperCfg,
      Ep2DateTimeConverter ep2DateTimeConverter
    )
    {
      // Flattens the envelope into the model: the spec version comes from the envelope and the
      // other fields from the nested body. The converter joins TransactionDate and TransactionTime
      // into one value. ContactlessKernelId is ignored, so it keeps the destination's default.
      mapperCfg
        .CreateMap<Versioned._0530.Messages.FE.ReversalNotificationMessage, Unversioned.Messages.FE.ReversalNotification>()
        .ForMember
        (
          dst =>
            dst.Ep2SpecVersion,
          opt => opt.MapFrom(src => src.Ep2SpecVersion)
        )
        .ForMember
        (
          dst =>
            dst.MessageNumber,
          opt => opt.MapFrom(src => src.ReversalNotification.MessageNumber)
        )
        .ForMember
        (
          dst =>
            dst.Ep2Extensions,
          opt => opt.MapFrom(src => src.ReversalNotification.Ep2Extensions)
        )
        .ForMember
        (
          dst =>
            dst.AcquirerId,
          opt => opt.MapFrom(src => src.ReversalNotification.AcquirerId)
        )
        .ForMember
        (
          dst =>
            dst.Aid,
          opt => opt.MapFrom(src => src.ReversalNotification.Aid)
        )
        .ForMember
        (
          dst =>
            dst.AuthorisationResponseCode,
          opt => opt.MapFrom(src => src.ReversalNotification.AuthorisationResponseCode)
        )
        .ForMember
        (
          dst =>
            dst.ContactlessKernelId,
          opt => opt.Ignore()
        )
        .ForMember
        (
          dst =>
            dst.OriginalDataElements,
          opt => opt.MapFrom(src => src.ReversalNotification.OriginalDataElements)
        )
        .ForMember
        (
          dst =>
            dst.ReversalMessageReasonCode,
          opt => opt.MapFrom(src => src.ReversalNotification.ReversalMessageReasonCode)
        )
        .ForMember
        (
          dst =>
            dst.TerminalId,
          opt => opt.MapFrom(src => src.ReversalNotification.TerminalId)
        )
        .ForMember
        (
          dst =>
            dst.TransactionDateTime,
          opt => opt.MapFrom
          (
            src =>
              ep2DateTimeConverter.Convert
              (
                src.ReversalNotification.TransactionDate,
                src.ReversalNotification.TransactionTime
              )
          )
        )
        .ForMember
        (
          dst =>
            dst.TransactionReferenceNumber,
          opt => opt.MapFrom(src => src.ReversalNotification.TransactionReferenceNumber)
        )
        .ForMember
        (
          dst =>
            dst.TransactionSequenceCounter,
          opt => opt.MapFrom(src => src.ReversalNotification.TransactionSequenceCounter)
        );
      // Builds the envelope from the model, leaving ParentContainer and the envelope's own
      // Ep2Extensions unset. The body is filled by passing the whole model through the next map.
      // Members not listed, such as Ep2SpecVersion, rely on AutoMapper matching them by name.
      mapperCfg
        .CreateMap<Unversioned.Messages.FE.ReversalNotification, Versioned._0530.Messages.FE.ReversalNotificationMessage>()
        .ForMember
        (
          dst =>
            dst.ParentContainer,
          opt => opt.Ignore()
        )
        .ForMember
        (
          dst =>
            dst.Ep2Extensions,
          opt => opt.Ignore()
        )
        .ForMember
        (
          dst =>
            dst.ReversalNotification,
          opt => opt.MapFrom(src => src)
        );
      // Fills the body: the converter splits TransactionDateTime into the separate date and time
      // fields, ParentContainer is skipped, and the remaining members are copied by matching
      // names.
      mapperCfg
        .CreateMap<Unversioned.Messages.FE.ReversalNotification, Versioned._0530.Messages.FE.ReversalNotification>()
        .ForMember
        (
          dst =>
            dst.ParentContainer,
          opt => opt.Ignore()
        )
        .ForMember
        (
          dst =>
            dst.TransactionDate,
          opt => opt.MapFrom
          (
            src =>
              ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)
          )
        )
        .ForMember
        (
          dst =>
            dst.TransactionTime,
          opt => opt.MapFrom
          (
            src =>
              ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)
          )
        );
    }
  }
}
