/*
 * Registers two AutoMapper maps for the 0610 batch financial container on a shared configuration
 * expression. One turns the versioned container into an ISubmission and the other builds it back
 * from the unversioned BatchDataFinancial. Both directions use the same Ep2DateTimeConverter to
 * move between a combined date-time and separate EP2 date and time fields. Amounts are scaled by
 * the decimal digits of their currency. The method must run on the expression before a
 * MapperConfiguration is built from it, because maps added afterwards are not seen by that
 * configuration.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    using Raldatec.Common.AmountLibrary.Resources;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

    using AutoMapper;
    using AutoMapper.Configuration;

    /// <summary>
    /// Holds no state; each call adds both maps again to whichever configuration expression it is
    /// given.
    /// </summary>
    public static class BatchDataFinancialMapping
    {

        /// <summary>
        /// The converter instance is captured by the MapFrom lambdas, so it is the one used every
        /// time a mapping runs, not just while the configuration is being built.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Every ISubmission member that this container has no source for is explicitly
            // ignored, and ignored members are left unset by this map. Any member added to
            // ISubmission later needs either a MapFrom or an Ignore here. For the three amount
            // members, a source with no value maps to null. Otherwise the currency's DecimalDigits
            // is looked up by TransactionCurrencyCode and passed as a byte. For example, a
            // currency with 2 decimal digits passes 2. That lookup sits inside the true branch, so
            // it only runs when the amount has a value. TransactionDateTime is rebuilt from the
            // separate TransactionDate and TransactionTime fields.
            mapperCfg.CreateMap<Versioned._0610.Container.BatchDataFinancial, ISubmission>()
                .ForMember(dst => dst.AdditionalInfo, opt => opt.Ignore())
                .ForMember(
                    dst => dst.ContactlessKernelId,
                    opt => opt.Ignore())
                .ForMember(dst => dst.CustomerData, opt => opt.Ignore())
                .ForMember(
                    dst => dst.DSTransactionId,
                    opt => opt.Ignore())
                .ForMember(dst => dst.InAppFlag, opt => opt.Ignore())
                .ForMember(dst => dst.IssuerCountryCode, opt => opt.Ignore())
                .ForMember(dst => dst.PartialPurchaseCounter, opt => opt.Ignore())
                .ForMember(
                    dst => dst.PartialPurchaseFinalFlag,
                    opt => opt.Ignore())
                .ForMember(dst => dst.WalletProvider, opt => opt.Ignore())
                .ForMember(dst => dst.EncryptedApplicationExpirationDate, opt => opt.Ignore())
                .ForMember(dst => dst.AmountAuthorised, opt =>
                    opt.MapFrom(src => src.AmountAuthorised.HasValue ? _0610.Mapping.Converter.AmountConverter.Convert(src.AmountAuthorised, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.AmountRemaining, opt => opt.Ignore())
                .ForMember(dst => dst.AmountTip, opt => opt.Ignore())
                .ForMember(dst => dst.AmountOther, opt =>
                    opt.MapFrom(src => src.AmountOther.HasValue ? _0610.Mapping.Converter.AmountConverter.Convert(src.AmountOther, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.AsrpData, opt => opt.Ignore())
                .ForMember(dst => dst.Installment, opt => opt.Ignore())
                .ForMember(
                    dst => dst.OriginalReservationData,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.OriginalSchemeTransactionIdentifier,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.OriginalTransactionData,
                    opt => opt.Ignore())
                .ForMember(dst => dst.PetrolPosdData, opt => opt.Ignore())
                .ForMember(
                    dst => dst.PaymentAccountReference,
                    opt => opt.Ignore())
                .ForMember(dst => dst.PosTerminalLocation, opt => opt.Ignore())
                .ForMember(
                    dst => dst.SchemeTransactionIdentifier,
                    opt => opt.Ignore())
                .ForMember(dst => dst.TransactionAmount, opt =>
                    opt.MapFrom(src => src.TransactionAmount.HasValue ? _0610.Mapping.Converter.AmountConverter.Convert(src.TransactionAmount, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(
                    dst => dst.TransactionReasonCode,
                    opt => opt.Ignore())
                .ForMember(dst => dst.TokenCryptogram, opt => opt.Ignore())
                .ForMember(dst => dst.TokenRequestorId, opt => opt.Ignore())
                .ForMember(dst => dst.MerchantId, opt => opt.Ignore())
                .ForMember(dst => dst.BrandId, opt => opt.Ignore())
                .ForMember(
                    dst => dst.DeferredAmountAuthorised,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.DeferredTerminalId,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.DeferredTransactionDateTime,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.DeferredTransactionSequenceCounter,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.DeferredSessionKeyCryptogram,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.DeferredTrack2EqData,
                    opt => opt.Ignore())
                .ForMember(dst => dst.TransactionDateTime, opt => opt.MapFrom(y => ep2DateTimeConverter.Convert(y.TransactionDate, y.TransactionTime)))
                .ForMember(
                    dst => dst.DeferredTransactionReasonCode,
                    opt => opt.Ignore())
                .ForMember(dst => dst.Version3DSecure, opt => opt.Ignore())
                .ForMember(dst => dst.IsDeferred, opt => opt.Ignore());

            // ParentContainer is ignored, so the mapped container is not linked to any parent by
            // this map. Both TransactionAmount and TransactionCurrencyCode are read from the
            // source's TransactionAmount. What each one receives therefore depends on how
            // AutoMapper converts that source type to each destination member's type. The single
            // TransactionDateTime is split into the EP2 date and time fields, which is the reverse
            // of the first map.
            mapperCfg.CreateMap<BatchDataFinancial, Versioned._0610.Container.BatchDataFinancial>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dest => dest.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
        }
    }
}
