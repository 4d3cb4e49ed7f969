/*
 * Maps an AuthorisationResponse's result enum to a short result code, and several cases pick their
 * code by whether the POS entry mode is e-commerce. The static Convert holds all the logic. The
 * instance Convert is AutoMapper's ITypeConverter entry and passes in the logger given to the
 * constructor. Any result not listed is logged and falls back to 100. For a plain approval the
 * code also checks the transaction type extension and the per-AID restriction items.
 */
using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Converter
{
    public class AuthorisationResultConverter : ITypeConverter<AuthorisationResponse, short>
    {
        private readonly IEp2ModelLogger logger;

        public AuthorisationResultConverter(IEp2ModelLogger logger)
        {
            this.logger = logger;
        }

        public static short Convert(IEp2ModelLogger logger, AuthorisationResponse source)
        {
            // Computed once up front because many of the cases below choose between a card-present
            // code and an e-commerce code.
            bool isECommerce = source.PosEntryMode.IsECommerce();

            switch (source.AuthorisationResult)
            {
                // 100
                case AuthorisationResult.Declined_InvalidMerchant:
                case AuthorisationResult.Declined_RestrictionDeclined:
                case AuthorisationResult.Declined_AsrpdNotSupported:
                    return 100;

                // Declined codes passed through unchanged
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
                    // For these declines the enum member's own numeric value is returned as the
                    // code.
                    return (short)source.AuthorisationResult;

                // 107
                case AuthorisationResult.Declined_WrongCurrency:
                case AuthorisationResult.Declined_NotSupported:
                    return 107;

                // 161/100
                case AuthorisationResult.Declined_WrongCardExpiryDate:
                    // Unlike most cases, e-commerce gets the more specific code here: 161 online,
                    // 100 otherwise.
                    return isECommerce ? (short)161 : (short)100;

                // 10/0
                case AuthorisationResult.Approved_OriginalReservationDataIncluded:
                    // Approvals that carry extra detail keep a distinct code only outside
                    // e-commerce; online they collapse to 0. For example, a partial approval gives
                    // 13 at a terminal and 0 in e-commerce.
                    return !isECommerce ? (short)10 : (short)0;

                // 13/0
                case AuthorisationResult.Approved_PartialApproval:
                case AuthorisationResult.Approved_InstallmentAndPartialApproval:
                    return !isECommerce ? (short)13 : (short)0;

                // 14/0
                case AuthorisationResult.Approved_ParialAndRestrictedApproval:
                    return !isECommerce ? (short)14 : (short)0;

                // Approved mappings
                case AuthorisationResult.Approved_ConfirmAmount:
                case AuthorisationResult.Approved_Installment:
                case AuthorisationResult.Approved_CardholderIdRequired:
                case AuthorisationResult.Approved_DeferredTransaction:
                    return 0;

                // 114
                case AuthorisationResult.Declined_PinTriesExceeded:
                    // PIN and card-block declines get their specific codes (114, 115, 116) only
                    // outside e-commerce; online they become 100.
                    return isECommerce ? (short)100 : (short)114;

                // 115
                case AuthorisationResult.Declined_CardBlocked:
                    return isECommerce ? (short)100 : (short)115;

                // 116
                case AuthorisationResult.Declined_PinMandatory:
                    return isECommerce ? (short)100 : (short)116;

                case AuthorisationResult.CaptureCard_Generic:
                    // Returns the numeric value of CaptureCard_Generic itself.
                    return (short)AuthorisationResult.CaptureCard_Generic;

                // 0
                case AuthorisationResult.Approved:
                    // Order matters: a PIN change outside e-commerce returns 12 before the
                    // restriction check runs, so a PIN-change approval that has declined items
                    // still yields 12, not 14.
                    if (source.TransactionTypeExtension == DataDictionary.Unversioned.DataElements.TransactionTypeExtension.ChangePin && !isECommerce)
                    {
                        return 12;
                    }

                    if (HasDeclinedRestrictionsPerAidItems(source) && !isECommerce)
                    {
                        return 14;
                    }

                    return 0;
            }

            // Reached only when no case matched; the raw enum value is logged and the same 100
            // used for several declines is returned.
            logger.FailedToConvertAuthorisationResult((short)source.AuthorisationResult);

            return 100;
        }

        /// <summary>
        /// The destination and context that AutoMapper passes in are ignored; the result depends
        /// only on the source.
        /// </summary>
        public short Convert(AuthorisationResponse source, short destination, ResolutionContext context)
        {
            return Convert(logger, source);
        }

        private static bool HasDeclinedRestrictionsPerAidItems(AuthorisationResponse authorisation)
        {
            // A null response, a null RestrictionsPerAid, a null Item list or an empty one all
            // give false. Otherwise the result is true if any item's result reports declined.
            return authorisation?.RestrictionsPerAid?.Item != null &&
                authorisation.RestrictionsPerAid.Item.Count > 0 &&
                authorisation.RestrictionsPerAid.Item.Any(y => y.ItemAuthorisationResult.IsDeclined());
        }
    }
}
