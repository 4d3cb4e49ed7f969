/*
 * Registers AutoMapper maps that convert between the versioned FE reversal notification (a wrapper
 * message holding an inner ReversalNotification) and the flat unversioned ReversalNotification, in
 * both directions. The forward map flattens the inner object's fields onto the flat type and joins
 * its separate date and time into one date-time. The reverse direction takes two maps: the wrapper
 * map fills its inner ReversalNotification from the whole flat source, and that relies on the
 * third map, which splits the date-time back into date and time. All three maps must be registered
 * before the mapper configuration is built.
 */
using System.Collections.Generic;
using Raldatec.EP2.Model.Extensions;
using AutoMapper;
using Ep2DataDictMessages = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
using Ep2DataDictVersioned = Raldatec.EP2.Model.DataDictionary.Versioned._0730;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.FE
{
  public static class ReversalNotificationMessageMapping
  {
    /// <summary>
    /// The converter is captured by the lambdas below, so it is called each time a map runs, not
    /// once during registration.
    /// </summary>
    public static void CreateMap(
      AutoMapper.Configuration.MapperConfigurationExpression mapperCfg,
      Versioned.Mapping.Converter.Ep2DateTimeConverter ep2DateTimeConverter)
    {
      #region To Messages.Unversioned.FE.ReversalNotification

      mapperCfg.CreateMap<Ep2DataDictVersioned.Messages.FE.ReversalNotificationMessage,
          Ep2DataDictMessages.FE.ReversalNotification>()
        .ForMember(dst => dst.Ep2SpecVersion, opt =>
        {
          // Only the spec version is read from the wrapper itself. Every other member comes from
          // the inner ReversalNotification.
          opt.MapFrom(src => src.Ep2SpecVersion);
        })
        .ForMember(dst => dst.MessageNumber, opt =>
        {
          opt.MapFrom(src => src.ReversalNotification.MessageNumber);
        })
        .ForMember(dst => dst.Ep2Extensions, opt =>
        {
          opt.MapFrom(src => src.ReversalNotification.Ep2Extensions);
        })
        .ForMember(dst => dst.AcquirerId, opt =>
        {
          opt.MapFrom(src => src.ReversalNotification.AcquirerId);
        })
        .ForMember(dst => dst.Aid, opt =>
        {
          opt.MapFrom(src => src.ReversalNotification.Aid);
        })
        .ForMember(dst => dst.AuthorisationResponseCode, opt =>
        {
          opt.MapFrom(src => src.ReversalNotification.AuthorisationResponseCode);
        })
        .ForMember(dst => dst.ContactlessKernelId, opt =>
        {
          opt.MapFrom(src => src.ReversalNotification.ContactlessKernelId);
        })
        .ForMember(dst => dst.OriginalDataElements, opt =>
        {
          opt.MapFrom(src => src.ReversalNotification.OriginalDataElements);
        })
        .ForMember(dst => dst.ReversalMessageReasonCode, opt =>
        {
          opt.MapFrom(src => src.ReversalNotification.ReversalMessageReasonCode);
        })
        .ForMember(dst => dst.TerminalId, opt =>
        {
          opt.MapFrom(src => src.ReversalNotification.TerminalId);
        })
        .ForMember(dst => dst.TransactionDateTime, opt =>
        {
          // Two source fields feed one destination value, so this member cannot be matched by name
          // and needs an explicit rule.
          opt.MapFrom(src =>
            ep2DateTimeConverter.Convert(src.ReversalNotification.TransactionDate,
                                         src.ReversalNotification.TransactionTime));
        })
        .ForMember(dst => dst.TransactionReferenceNumber, opt =>
        {
          opt.MapFrom(src => src.ReversalNotification.TransactionReferenceNumber);
        })
        .ForMember(dst => dst.TransactionSequenceCounter, opt =>
        {
          opt.MapFrom(src => src.ReversalNotification.TransactionSequenceCounter);
        });

      #endregion

      #region To Messages.Versioned.FE.ReversalNotificationMessage

      mapperCfg.CreateMap<Ep2DataDictMessages.FE.ReversalNotification,
          Ep2DataDictVersioned.Messages.FE.ReversalNotificationMessage>()
        //ParentContainer (nullable)
        // Has no corresponding member within source!
        .ForMember(dst => dst.ParentContainer, opt =>
        {
          // Ignoring members with no source keeps AutoMapper's configuration validation from
          // reporting them as unmapped.
          opt.Ignore();
        })

        //Ep2Extensions (Dictionary)
        .ForMember(dst => dst.Ep2Extensions, opt =>
        {
          // The wrapper's own extensions dictionary is left unset. The flat source's extensions
          // reach only the inner object, through the third map.
          opt.Ignore();
        })

        //Messages.Versioned.FE.ReversalNotification
        .ForMember(dst => dst.ReversalNotification, opt =>
        {
          // The whole flat object is passed on, so this member is built by the map to the
          // versioned ReversalNotification registered below.
          opt.MapFrom(src => src);
        });

      #endregion

      #region To Messages.Versioned.FE.ReversalNotification

      // Members not listed here are matched by AutoMapper's same-name convention.
      mapperCfg.CreateMap<Ep2DataDictMessages.FE.ReversalNotification,
          Ep2DataDictVersioned.Messages.FE.ReversalNotification>()
        //ParentContainer (nullable)
        // Has no corresponding member within source!
        .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
        .ForMember(dst => dst.TransactionDate, opt =>
        {
          // These two rules split one date-time into the separate date and time fields, reversing
          // the forward map's join.
          opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime));
        })
        .ForMember(dst => dst.TransactionTime, opt =>
        {
          opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime));
        });

      #endregion
    }
  }
}
