/*
 * Turns a domain authorisation response into this message version's short result code. AutoMapper
 * uses it through the instance converter, and the static method can be called directly with an
 * explicit logger. Several codes depend on whether the POS entry mode counts as e-commerce. Most
 * other results map to fixed codes or to the enum's own numeric value, and results not listed are
 * logged and sent as 100.
 */
using System;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

using domain = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using AutoMapper;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Converter
{
    public class AuthorisationResultConverter : ITypeConverter<domain.AuthorisationResponse, short>
    {
        /// <summary>
        /// The logger is kept only to pass to the static converter, which logs results it cannot
        /// map.
        /// </summary>
        private readonly IEp2ModelLogger logger;

        public AuthorisationResultConverter(IEp2ModelLogger logger)
        {
            this.logger = logger;
        }

        public static short Convert(IEp2ModelLogger logger, domain.AuthorisationResponse source)
        {
            // E-commerce is decided once, from the POS entry mode, and chooses between the paired
            // codes in the branches below.
            bool isECommerceTransaction = source.PosEntryMode.IsECommerce();

            switch (source.AuthorisationResult)
            {
                // All of these approval variants collapse to code 0.
                case AuthorisationResult.Approved_PartialApproval:
                case AuthorisationResult.Approved_ParialAndRestrictedApproval:
                case AuthorisationResult.Approved_ConfirmAmount:
                case AuthorisationResult.Approved_CardholderIdRequired:
                case AuthorisationResult.Approved_Installment:
                case AuthorisationResult.Approved_InstallmentAndPartialApproval:
                case AuthorisationResult.Approved_DeferredTransaction:
                    return 0;

                // This approval gets its own code 10 only outside e-commerce; in e-commerce it is
                // plain 0.
                case AuthorisationResult.Approved_OriginalReservationDataIncluded:
                    return isECommerceTransaction ? (short)0 : (short)10;


                // Outside e-commerce, PIN and card-block declines keep the distinct codes 114, 115
                // and 116, while e-commerce folds them into 100. The expiry-date case runs the
                // other way: 161 only in e-commerce, otherwise 100.
                case AuthorisationResult.Declined_PinTriesExceeded:
                    return isECommerceTransaction ? (short)100 : (short)114;
                case AuthorisationResult.Declined_CardBlocked:
                    return isECommerceTransaction ? (short)100 : (short)115;
                case AuthorisationResult.Declined_PinMandatory:
                    return isECommerceTransaction ? (short)100 : (short)116;
                case AuthorisationResult.Declined_WrongCardExpiryDate:
                    return isECommerceTransaction ? (short)161 : (short)100;

                case AuthorisationResult.Declined_InvalidMerchant:
                case AuthorisationResult.Declined_RestrictionDeclined:
                case AuthorisationResult.Declined_AsrpdNotSupported:
                    return 100;

                // A wrong currency and an unsupported transaction both yield 107.
                case AuthorisationResult.Declined_WrongCurrency:
                    return 107;
                case AuthorisationResult.Declined_NotSupported:
                    return 107;

                //Default mappings, these cast enum values directly
                case AuthorisationResult.Approved:
                // Each returned code is the enum member's underlying number, so renumbering the
                // enum changes what is sent for these results.
                case AuthorisationResult.Declined_Generic:
                case AuthorisationResult.Declined_CardExpired:
                case AuthorisationResult.Declined_CardUnknown:
                case AuthorisationResult.Declined_DuplicateTransaction:
                case AuthorisationResult.Declined_FundsTooLow:
                case AuthorisationResult.Declined_AmountInvalid:
                case AuthorisationResult.Declined_TransactionInvalid:
                case AuthorisationResult.Declined_PinIncorrect:
                case AuthorisationResult.Declined_TryLater:
                case AuthorisationResult.Declined_WithdrawalAmountExceed:
                case AuthorisationResult.Declined_WithdrawalFrequencyExceeded:
                case AuthorisationResult.Declined_CardBlacklisted:
                case AuthorisationResult.CaptureCard_Generic:
                    return (short)source.AuthorisationResult;


                // Any result not listed, including members added to the enum later, is logged with
                // its numeric value and sent as 100.
                default:
                    logger.FailedToConvertAuthorisationResult((short)source.AuthorisationResult);
                    return 100;


            }
        }

        /// <summary>
        /// This is the AutoMapper entry point; it ignores the destination value and context and
        /// reuses the static mapping with the injected logger.
        /// </summary>
        public short Convert(domain.AuthorisationResponse source, short destination, ResolutionContext context)
        {
            return Convert(logger, source);
        }
    }
}
