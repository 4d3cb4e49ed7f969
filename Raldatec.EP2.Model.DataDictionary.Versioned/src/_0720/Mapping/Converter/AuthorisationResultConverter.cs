/*
 * Turns the outcome of a front-end AuthorisationResponse into the short code for the versioned
 * message. Depending on the case, that code is either an AuthorisationResult value or a more
 * specific ReasonCode value. The static Convert does the work; the AutoMapper ITypeConverter entry
 * point only adds the logger held by the instance. Whether the entry mode counts as e-commerce
 * decides most cases. For plain Approved and Declined_Generic, the per-AID restriction items can
 * also turn the result into a restriction reason code. Values that no case handles are logged and
 * become Declined_Generic.
 */
using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Converter
{
    public class AuthorisationResultConverter : ITypeConverter<Unversioned.Messages.FE.AuthorisationResponse, short>
    {
        private readonly IEp2ModelLogger logger;


        public AuthorisationResultConverter(IEp2ModelLogger logger)
        {
            this.logger = logger;
        }


        /// <summary>
        /// Both enums share the one short output, so the type alone does not show which enum a
        /// value came from. Example: Approved_PartialApproval gives ReasonCode.PartialApproval for
        /// a card-present entry, but plain Approved for e-commerce.
        /// </summary>
        public static short Convert(IEp2ModelLogger logger, Unversioned.Messages.FE.AuthorisationResponse source)
        {
            // Computed once up front because most cases below branch on it.
            var isEcommerce = source.PosEntryMode.IsECommerce();
            var isContactless = source.PosEntryMode.IsContactless();

            switch (source.AuthorisationResult)
            {
                // Approved win
                case AuthorisationResult.Approved_PartialApproval:
                    return isEcommerce ? (short) AuthorisationResult.Approved : (short) ReasonCode.PartialApproval;
                case AuthorisationResult.Approved_ConfirmAmount:
                    return isEcommerce ? (short) AuthorisationResult.Approved : (short) ReasonCode.MerchantConfirmationOfAmount;
                case AuthorisationResult.Approved_CardholderIdRequired:
                    return isEcommerce ? (short) AuthorisationResult.Approved : (short) ReasonCode.CardholderIdentifcationRequired;
                case AuthorisationResult.Approved_ParialAndRestrictedApproval:
                    return isEcommerce ? (short) AuthorisationResult.Approved : (short) ReasonCode.PartialApprovalRestricted;
                // Reservation data, installment and deferred approvals ignore the entry mode: the
                // first collapses to Approved, and the other two keep their own reason code.
                case AuthorisationResult.Approved_OriginalReservationDataIncluded:
                    return (short) AuthorisationResult.Approved;
                case AuthorisationResult.Approved_Installment:
                    return (short) ReasonCode.Installment;
                // For e-commerce, the partial part is dropped and only the installment reason
                // remains.
                case AuthorisationResult.Approved_InstallmentAndPartialApproval:
                    return isEcommerce ? (short) ReasonCode.Installment : (short) ReasonCode.InstallmentAndPartialApproval;
                case AuthorisationResult.Approved_DeferredTransaction:
                    return (short) ReasonCode.DeferredTransaction;

                // Declined wins
                case AuthorisationResult.Declined_PinTriesExceeded:
                    // Card-present declines here keep a specific reason code, while e-commerce
                    // collapses them to Declined_Generic, as in the pairs that follow.
                    return isEcommerce ? (short) AuthorisationResult.Declined_Generic : (short) ReasonCode.PinTriesExceeded;
                case AuthorisationResult.Declined_CardBlocked:
                    return isEcommerce ? (short) AuthorisationResult.Declined_Generic : (short) ReasonCode.CardBlocked;
                // A blacklisted card gives its reason code for every entry mode.
                case AuthorisationResult.Declined_CardBlacklisted:
                    return (short) ReasonCode.CardBlacklisted;
                case AuthorisationResult.Declined_PinMandatory:
                    return isEcommerce ? (short) AuthorisationResult.Declined_Generic : (short) ReasonCode.PinRequired;
                case AuthorisationResult.Declined_InvalidMerchant:
                    return isEcommerce ? (short) AuthorisationResult.Declined_Generic : (short) ReasonCode.InvalidMerchant;
                case AuthorisationResult.Declined_RestrictionDeclined:
                    return isEcommerce ? (short) AuthorisationResult.Declined_Generic : (short) ReasonCode.RestrictionsDeclined;
                case AuthorisationResult.Declined_AsrpdNotSupported:
                    return isEcommerce ? (short) AuthorisationResult.Declined_Generic : (short) ReasonCode.AsrpdNotSupported;
                case AuthorisationResult.Declined_WrongCardExpiryDate:
                    return isEcommerce ? (short) ReasonCode.WrongCardExpiryDate : (short) AuthorisationResult.Declined_Generic;

                // A generic decline becomes RestrictionsDeclined only for a non-e-commerce
                // response that carries at least one declined per-AID item.
                case AuthorisationResult.Declined_Generic:
                    return (isEcommerce || !HasDeclinedRestrictionsPerAidItems(source)) 
                        ? (short) AuthorisationResult.Declined_Generic 
                        : (short) ReasonCode.RestrictionsDeclined;

                case AuthorisationResult.Declined_StrongAuthenticationRequired:
                    return (short)ReasonCode.StrongAuthenticationRequired;
                case AuthorisationResult.Declined_StrongAuthenticationRequiredSecondTap:
                    return isEcommerce ? (short) AuthorisationResult.Declined_Generic : (short) ReasonCode.StrongAuthenticationRequiredInSecondTap;

                    // Default wins
                case AuthorisationResult.Approved:
                        // A PIN change outside e-commerce gets its own reason code, which takes
                        // precedence over the restriction check below.
                        if (source.TransactionTypeExtension == TransactionTypeExtension.ChangePin && !isEcommerce)
                        {
                            return (short) ReasonCode.PinChangeSuccess;
                        }

                        // Example: a card-present Approved with one declined per-AID item gives
                        // PartialApprovalRestricted; with no declined item, or for e-commerce, it
                        // stays Approved.
                        return (isEcommerce || !HasDeclinedRestrictionsPerAidItems(source)) ? (short) AuthorisationResult.Approved : (short) ReasonCode.PartialApprovalRestricted;

                // These results are written as the numeric value of the incoming enum member
                // itself, whatever the entry mode.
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
                case AuthorisationResult.Declined_WrongCurrency:
                case AuthorisationResult.Declined_NotSupported:
                case AuthorisationResult.CaptureCard_Generic:
                    return (short) source.AuthorisationResult;

                // Fleet and additional-data declines keep their own value for card-present entries
                // and collapse to Declined_Generic for e-commerce.
                case AuthorisationResult.Declined_ProductsNotAllowed:
                case AuthorisationResult.Declined_IncorrectMileage:
                case AuthorisationResult.Declined_IncorrectCarNumber:
                case AuthorisationResult.Declined_IncorrectDriverCode:
                case AuthorisationResult.Declined_IncorrectFleetId:
                case AuthorisationResult.Declined_IncorrectAdditionalInfo:
                case AuthorisationResult.Declined_IncorrectEmployeeNo:
                case AuthorisationResult.Declined_IncorrectCostCenter:
                case AuthorisationResult.Declined_IncorrectProjectNo:
                case AuthorisationResult.Declined_IncorrectLicensePlate:
                case AuthorisationResult.Declined_IncorrectReference:
                    return isEcommerce ? (short) AuthorisationResult.Declined_Generic : (short) source.AuthorisationResult;

                // A result not listed above is reported through the logger and turned into
                // Declined_Generic instead of throwing.
                default:
                    logger.FailedToConvertAuthorisationResult((short) source.AuthorisationResult);
                    return (short) AuthorisationResult.Declined_Generic;
            }
        }

        /// <summary>
        /// The destination and context are ignored, so the result depends only on the source and
        /// the constructor's logger.
        /// </summary>
        public short Convert(Unversioned.Messages.FE.AuthorisationResponse source, short destination, ResolutionContext context)
        {
            return Convert(logger, source);
        }

        /// <summary>
        /// False whenever the response, RestrictionsPerAid or its Item list is null or the list is
        /// empty, so a missing chain never throws here.
        /// </summary>
        private static bool HasDeclinedRestrictionsPerAidItems(Unversioned.Messages.FE.AuthorisationResponse authorisation)
        {
            return authorisation != null &&
                   authorisation.RestrictionsPerAid != null &&
                   authorisation.RestrictionsPerAid.Item != null &&
                   authorisation.RestrictionsPerAid.Item.Count > 0 &&
                   authorisation.RestrictionsPerAid.Item.Any(y => y.ItemAuthorisationResult.IsDeclined());
        }
    }
}
