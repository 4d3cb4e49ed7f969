/*
 * Turns an unversioned authorisation response into the short result code of this message version,
 * either through AutoMapper via the ITypeConverter instance or directly via the static Convert.
 * The code depends on the unversioned result and on whether the POS entry mode reports
 * IsECommerce. Generic declines and plain approvals also consult the per-AID restriction items,
 * and a plain approval checks the transaction type extension too. Unknown results are logged
 * through the injected logger and mapped to 100.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using AutoMapper;
using System.Linq;
using UnversionedAuthorisationResult = Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.AuthorisationResult;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Converter
{
    public class AuthorisationResultConverter : ITypeConverter<AuthorisationResponse, short>
    {
        /// <summary>
        /// Held only so the AutoMapper entry point can pass it to the static Convert, which logs
        /// results it cannot map.
        /// </summary>
        private readonly IEp2ModelLogger logger;

        public AuthorisationResultConverter(IEp2ModelLogger logger)
        {
            this.logger = logger;
        }

        /// <summary>
        /// Most cases choose between two fixed codes by the e-commerce flag: e-commerce collapses
        /// every approval to 0 and many declines to 100, while other entry modes keep a more
        /// specific code. Example: Declined_CardBlocked gives 100 for e-commerce and 115 otherwise.
        /// </summary>
        public static short Convert(IEp2ModelLogger logger, AuthorisationResponse source)
        {
            var isECommerce = source.PosEntryMode.IsECommerce();

            switch (source.AuthorisationResult)
            {
                case UnversionedAuthorisationResult.Approved_PartialApproval:
                    return isECommerce ? (short) 0 : (short) 13;

                case UnversionedAuthorisationResult.Approved_ConfirmAmount:
                    return isECommerce ? (short) 0 : (short) 15;

                case UnversionedAuthorisationResult.Approved_CardholderIdRequired:
                    return isECommerce ? (short) 0 : (short) 16;

                case UnversionedAuthorisationResult.Approved_ParialAndRestrictedApproval:
                    return isECommerce ? (short) 0 : (short) 14;

                case UnversionedAuthorisationResult.Approved_OriginalReservationDataIncluded:
                    return isECommerce ? (short) 0 : (short) 10;

                case UnversionedAuthorisationResult.Approved_Installment:
                case UnversionedAuthorisationResult.Approved_DeferredTransaction:
                    return (short) 0;

                case UnversionedAuthorisationResult.Approved_InstallmentAndPartialApproval:
                    return isECommerce ? (short) 0 : (short) 13;

                case UnversionedAuthorisationResult.Declined_PinTriesExceeded:
                    return isECommerce ? (short) 100 : (short) 114;

                case UnversionedAuthorisationResult.Declined_CardBlocked:
                    return isECommerce ? (short) 100 : (short) 115;

                case UnversionedAuthorisationResult.Declined_PinMandatory:
                    return isECommerce ? (short) 100 : (short) 116;

                case UnversionedAuthorisationResult.Declined_InvalidMerchant:
                    return isECommerce ? (short) 100 : (short) 120;

                case UnversionedAuthorisationResult.Declined_RestrictionDeclined:
                    return isECommerce ? (short) 100 : (short) 122;

                // Reversed relative to the neighbouring cases: e-commerce gets the specific code
                // 161 and other entry modes get 100.
                case UnversionedAuthorisationResult.Declined_WrongCardExpiryDate:
                    return isECommerce ? (short) 161 : (short) 100;

                // Same code 128 regardless of entry mode.
                case UnversionedAuthorisationResult.Declined_StrongAuthenticationRequired:
                    return (short) 128;

                case UnversionedAuthorisationResult.Declined_StrongAuthenticationRequiredSecondTap:
                    return isECommerce ? (short) 100 : (short) 130;

                // A generic decline becomes 122 only outside e-commerce and only when at least one
                // per-AID item was declined; in every other case it stays 100.
                case UnversionedAuthorisationResult.Declined_Generic:
                    return HasDeclinedRestrictionsPerAidItems(source) ? (isECommerce ? (short) 100 : (short) 122) : (short) 100;

                // Checked before the per-AID rule, so a non-e-commerce PIN change approval yields
                // 12 even if items were declined. Otherwise an approval with any declined per-AID
                // item gives 14 outside e-commerce and 0 within it.
                case UnversionedAuthorisationResult.Approved:
                    if (source.TransactionTypeExtension == TransactionTypeExtension.ChangePin && !isECommerce)
                    {
                        return (short) 12;
                    }

                    return HasDeclinedRestrictionsPerAidItems(source) ? (isECommerce ? (short) 0 : (short) 14) : (short) 0;

                case UnversionedAuthorisationResult.Declined_AsrpdNotSupported:
                    return (short) 100;

                // These results pass through as the enum's own numeric value for every entry mode,
                // so the output equals the unversioned enum value.
                case UnversionedAuthorisationResult.Declined_CardExpired:
                case UnversionedAuthorisationResult.Declined_CardUnknown:
                case UnversionedAuthorisationResult.Declined_DuplicateTransaction:
                case UnversionedAuthorisationResult.Declined_FundsTooLow:
                case UnversionedAuthorisationResult.Declined_AmountInvalid:
                case UnversionedAuthorisationResult.Declined_TransactionInvalid:
                case UnversionedAuthorisationResult.Declined_PinIncorrect:
                case UnversionedAuthorisationResult.Declined_TryLater:
                case UnversionedAuthorisationResult.Declined_WithdrawalAmountExceed:
                case UnversionedAuthorisationResult.Declined_WithdrawalFrequencyExceeded:
                    return (short) source.AuthorisationResult;

                case UnversionedAuthorisationResult.Declined_WrongCurrency:
                case UnversionedAuthorisationResult.Declined_NotSupported:
                    return (short) 107;

                // These declines keep their own enum value except in e-commerce, where they
                // collapse to 100.
                case UnversionedAuthorisationResult.Declined_ProductsNotAllowed:
                case UnversionedAuthorisationResult.Declined_IncorrectMileage:
                case UnversionedAuthorisationResult.Declined_IncorrectCarNumber:
                case UnversionedAuthorisationResult.Declined_IncorrectDriverCode:
                case UnversionedAuthorisationResult.Declined_IncorrectFleetId:
                case UnversionedAuthorisationResult.Declined_IncorrectAdditionalInfo:
                case UnversionedAuthorisationResult.Declined_IncorrectEmployeeNo:
                case UnversionedAuthorisationResult.Declined_IncorrectCostCenter:
                case UnversionedAuthorisationResult.Declined_IncorrectProjectNo:
                case UnversionedAuthorisationResult.Declined_IncorrectLicensePlate:
                case UnversionedAuthorisationResult.Declined_IncorrectReference:
                    return isECommerce ? (short) 100 : (short) source.AuthorisationResult;

                case UnversionedAuthorisationResult.CaptureCard_Generic:
                    return (short) UnversionedAuthorisationResult.CaptureCard_Generic;

                // Any result not listed, including numeric values outside the enum, is logged with
                // its number and answered with 100 rather than throwing.
                default:
                {
                    logger.FailedToConvertAuthorisationResult((short) source.AuthorisationResult);

                    return (short) 100;
                }
            }
        }

        /// <summary>
        /// AutoMapper entry point; the destination value and resolution context are ignored, and
        /// the injected logger is handed to the static Convert.
        /// </summary>
        public short Convert(AuthorisationResponse source, short destination, ResolutionContext context)
        {
            return Convert(logger, source);
        }

        /// <summary>
        /// Null-tolerant: a null response, a null RestrictionsPerAid, or a null or empty item list
        /// gives false; otherwise the result is true if any item's ItemAuthorisationResult reports
        /// IsDeclined.
        /// </summary>
        private static bool HasDeclinedRestrictionsPerAidItems(AuthorisationResponse authorisation)
        {
            if (authorisation?.RestrictionsPerAid?.Item != null && authorisation.RestrictionsPerAid.Item.Count > 0)
            {
                return authorisation.RestrictionsPerAid.Item.Any(y => y.ItemAuthorisationResult.IsDeclined());
            }

            return false;
        }
    }
}
