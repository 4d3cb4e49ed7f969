/*
 * Registers two AutoMapper maps between the 0700 BatchDataFinancial container and the unversioned
 * model. The forward map builds an ISubmission from the versioned container. It converts each
 * nullable amount together with the transaction currency code, merges the separate date and time
 * fields into one value, and ignores the many members that the versioned data does not feed. The
 * reverse map fills the versioned container from the unversioned BatchDataFinancial and splits the
 * date and time apart again. Both maps use the single Ep2DateTimeConverter passed in by the
 * caller, and CreateMap must run before the configuration is turned into a mapper.
 */
using Raldatec.Common.AmountLibrary.Resources;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;

using Raldatec.EP2.Model.Security;

using AutoMapper;
using AutoMapper.Configuration;

using AmountConverter = Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Converter.AmountConverter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
  /// <summary>
  /// Provides a static class for mapping BatchData objects.
  /// </summary>
  public static class BatchDataFinancialMapping
  {
    /// <summary>
    /// Generates the mapping between the generic EP2 and the version specific BatchData objects.
    /// </summary>
    public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
    {
      // Each amount member follows the same rule. A null source amount leaves the destination
      // null. Otherwise the value is passed to AmountConverter with the currency code and that
      // currency's DecimalDigits from CurrencyTable, cast to byte. For example, a currency with 2
      // decimal digits passes (byte)2. The currency is looked up only when the amount has a value,
      // so a container whose amounts are all null never looks up its currency code.
      mapperCfg.CreateMap<BatchDataFinancial, Unversioned.Interfaces.ISubmission>()
        .ForMember(
          dst => dst.AmountAuthorised,
          opt => opt.MapFrom(
            src => src.AmountAuthorised.HasValue
              ? AmountConverter.Convert(
                src.AmountAuthorised,
                src.TransactionCurrencyCode,
                (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits)
              : null))
        .ForMember(
          dst => dst.AmountOther,
          opt => opt.MapFrom(
            src => src.AmountOther.HasValue
              ? AmountConverter.Convert(
                src.AmountOther,
                src.TransactionCurrencyCode,
                (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits)
              : null))
        .ForMember(
          dst => dst.AmountRemaining,
          opt => opt.MapFrom(
            src => src.AmountRemaining.HasValue
              ? AmountConverter.Convert(
                src.AmountRemaining,
                src.TransactionCurrencyCode,
                (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits)
              : null))
        .ForMember(
          dst => dst.AmountTip,
          opt => opt.MapFrom(
            src => src.AmountTip.HasValue
              ? AmountConverter.Convert(
                src.AmountTip,
                src.TransactionCurrencyCode,
                (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits)
              : null))

        // Only the Unversioned type should be used for generic processing
        .ForMember(dst => dst.ApplicationExpirationDate, opt => opt.Ignore())
        .ForMember(dst => dst.AsrpData, opt => opt.Ignore())
        .ForMember(dst => dst.ContactlessKernelId, opt => opt.Ignore())
        .ForMember(dst => dst.CustomerData, opt => opt.Ignore())
        .ForMember(dst => dst.EncryptedApplicationExpirationDate,
          opt =>
            {
              // The versioned ApplicationExpirationDate feeds only the unversioned
              // EncryptedApplicationExpirationDate, while the unversioned
              // ApplicationExpirationDate is ignored above. The reverse map reads it back from
              // EncryptedApplicationExpirationDate, so the field makes a round trip through the
              // encrypted member on both sides.
              opt.MapFrom(src => src.ApplicationExpirationDate);
            })
        .ForMember(dst => dst.IssuerCountryCode, opt => opt.Ignore())
        .ForMember(dst => dst.Installment, opt => opt.Ignore())
        .ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt => opt.Ignore())
        .ForMember(dst => dst.OriginalTransactionData, opt => opt.Ignore())
        .ForMember(dst => dst.PaymentAccountReference, opt => opt.Ignore())
        .ForMember(dst => dst.SchemeTransactionIdentifier, opt => opt.Ignore())
        .ForMember(dst => dst.TransactionAmount, opt =>
        {
          // TransactionAmount uses the same null check and currency-based conversion as the other
          // amounts, so a missing amount stays null instead of being converted.
          opt.MapFrom(src => src.TransactionAmount.HasValue
              ? AmountConverter.Convert(
                src.TransactionAmount,
                src.TransactionCurrencyCode,
                (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits)
              : null);
        })
        .ForMember(dst => dst.TransactionDateTime, opt =>
        {
          // The versioned container keeps the date and the time in separate fields. The shared
          // converter combines them into the single TransactionDateTime, and the reverse map
          // splits that value again with ConvertToEp2Date and ConvertToEp2Time.
          opt.MapFrom(src =>
              ep2DateTimeConverter.Convert(src.TransactionDate, src.TransactionTime));
        })

        // Fields 10BA-2 and 10BA-5 both map to an unversioned "TransactionReasonCode"
        // so the 10BA-5 field is never actually used for mappings to unversioned BatchData
        // objects (not even for 10BA data)
        .ForMember(dst => dst.TransactionReasonCode, opt => opt.Ignore())

        .ForMember(dst => dst.TokenCryptogram, opt => opt.Ignore())
        .ForMember(dst => dst.TokenRequestorId, opt => opt.Ignore())
        .ForMember(dst => dst.MerchantId, opt => opt.Ignore())
        .ForMember(dst => dst.BrandId, opt => opt.Ignore())
        .ForMember(dst => dst.PartialPurchaseCounter, opt => opt.Ignore())
        .ForMember(dst => dst.PartialPurchaseFinalFlag, opt => opt.Ignore())
        .ForMember(dst => dst.IsDeferred, opt => opt.Ignore())
        .ForMember(dst => dst.DeferredAmountAuthorised, opt => opt.Ignore())
        .ForMember(dst => dst.DeferredTerminalId, opt => opt.Ignore())
        .ForMember(dst => dst.DeferredTransactionDateTime, opt => opt.Ignore())
        .ForMember(dst => dst.DeferredTransactionSequenceCounter, opt => opt.Ignore())
        .ForMember(dst => dst.DeferredSessionKeyCryptogram, opt => opt.Ignore())
        .ForMember(dst => dst.DeferredTrack2EqData, opt => opt.Ignore())
        .ForMember(dst => dst.DeferredTransactionReasonCode, opt => opt.Ignore());

      // ParentContainer is ignored, so the mapping never sets it. TransactionAmount and
      // TransactionCurrencyCode are both mapped from the same source member, TransactionAmount, so
      // the versioned amount and its currency code both come from that one unversioned amount
      // object. The date and time members are filled by two separate calls on the shared
      // converter, each given the same TransactionDateTime.
      mapperCfg.CreateMap<Unversioned.Container.BatchDataFinancial, BatchDataFinancial>()
        .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
        .ForMember(
          dest => dest.ApplicationExpirationDate,
          opt => opt.MapFrom(src => src.EncryptedApplicationExpirationDate))
        .ForMember(
          dest => dest.TransactionAmount,
          opt => opt.MapFrom(src => src.TransactionAmount))

        // Perform the conversion here because it does not work if we set it externally
        .ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))

        // 10BA-9 transaction date/time
        .ForMember(
          dest => dest.TransactionDate,
          opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
        .ForMember(
          dest => dest.TransactionTime,
          opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
    }
  }
}
