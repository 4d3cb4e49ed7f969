/*
 * Turns the AuthorisationResult of a front-end authorisation response into the Int16 result code
 * of this message version. Whether the PosEntryMode counts as e-commerce decides most branches.
 * For e-commerce, many specific codes collapse to plain approval (0) or generic decline (100),
 * while other entry modes keep the detailed code. The static Convert holds all the logic. The
 * instance Convert is the AutoMapper ITypeConverter entry point and passes in the logger captured
 * by the constructor. Results not listed are logged and mapped to generic decline.
 */
using System;
using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Converter
{
    public class AuthorisationResultConverter : ITypeConverter<Unversioned.Messages.FE.AuthorisationResponse, Int16>
    {
        /// <summary>
        /// These are the numeric codes the converter emits. Several enum values not listed here are
        /// cast straight to Int16, so those enum numbers must already equal the codes expected on
        /// output.
        /// </summary>
        private static class ResultCode
        {
            public const Int16 Approved = 0;
            public const Int16 Approved_PetrolPartialApproval = 11;
            public const Int16 Approved_PinSetSuccessfully = 12;
            public const Int16 Approved_PartialApproval = 13;
            public const Int16 Approved_PartialAndRestrictedApproval = 14;
            public const Int16 Approved_AmountConfirmationRequired = 15;
            public const Int16 Approved_CardholderIdRequired = 16;
            public const Int16 Approved_Installment = 17;
            public const Int16 Declined_InstallmentAndPartialNotSupported = 18;
            public const Int16 Approved_DeferredTransaction = 19;
            public const Int16 Declined_Generic = 100;
            public const Int16 Declined_PinRetryCountExceeded = 114;
            public const Int16 Declined_CardBlockedPinRetryCountExceeded = 115;
            public const Int16 Declined_PinMandatoryFallbackNotAllowed = 116;
            public const Int16 Declined_InvalidMerchantRangeId = 120;
            public const Int16 Declined_RestrictionDeclinedRestrictionNotAccepted = 122;
            public const Int16 Declined_CardBlacklisted = 127;
            public const Int16 Declined_ScaRequiredForFirstAttempt = 128;
            public const Int16 Declined_AsrpdNotSupported = 129;
            public const Int16 Declined_ScaRequiredForSecondAttempt = 130;
            public const Int16 Declined_ScaWrongExpiryDate = 161;
        }

        private readonly IEp2ModelLogger logger;

        public AuthorisationResultConverter(IEp2ModelLogger logger)
        {
            this.logger = logger;
        }

        /// <summary>
        /// Static so it can be called without an instance; the logger is used only in the default
        /// branch. The source is dereferenced at once, so a null source throws
        /// NullReferenceException.
        /// </summary>
        public static Int16 Convert(IEp2ModelLogger logger, Unversioned.Messages.FE.AuthorisationResponse source)
        {
            bool eCommerce = source.PosEntryMode.IsECommerce();
            bool isContactlessCapability = source.PosEntryMode.IsContactless();
            switch (source.AuthorisationResult)
            {
                // Petrol partial, partial, confirm-amount and partial-and-restricted approvals
                // collapse to Approved (0) for an AuthorisationPurchase extension or e-commerce,
                // and otherwise keep 11, 13, 15 and 14. For example, a partial approval at a
                // non-e-commerce terminal with another extension gives 13.
                case AuthorisationResult.Approved_PetrolPartialApproval:
                    if (source.TransactionTypeExtension == TransactionTypeExtension.AuthorisationPurchase || eCommerce)
                        return ResultCode.Approved;
                    return ResultCode.Approved_PetrolPartialApproval;

                case AuthorisationResult.Approved_PartialApproval:
                    if (source.TransactionTypeExtension == TransactionTypeExtension.AuthorisationPurchase || eCommerce)
                        return ResultCode.Approved;
                    return ResultCode.Approved_PartialApproval;

                case AuthorisationResult.Approved_ConfirmAmount:
                    if (source.TransactionTypeExtension == TransactionTypeExtension.AuthorisationPurchase || eCommerce)
                        return ResultCode.Approved;
                    return ResultCode.Approved_AmountConfirmationRequired;

                // Outside e-commerce the cardholder-id requirement is reported as 16; e-commerce
                // gets plain approval.
                case AuthorisationResult.Approved_CardholderIdRequired:
                    if (!eCommerce)
                        return ResultCode.Approved_CardholderIdRequired;
                    return ResultCode.Approved;

                case AuthorisationResult.Approved_ParialAndRestrictedApproval:
                    if (source.TransactionTypeExtension == TransactionTypeExtension.AuthorisationPurchase || eCommerce)
                        return ResultCode.Approved;
                    return ResultCode.Approved_PartialAndRestrictedApproval;

                // Approval with original reservation data always reports plain Approved, whatever
                // the entry mode.
                case AuthorisationResult.Approved_OriginalReservationDataIncluded:
                    return ResultCode.Approved;
                case AuthorisationResult.Approved_Installment:
                    return ResultCode.Approved_Installment;
                // Outside e-commerce, an installment combined with partial approval is declined
                // with 18; e-commerce becomes a plain installment approval, 17.
                case AuthorisationResult.Approved_InstallmentAndPartialApproval:
                    if (!eCommerce)
                        return ResultCode.Declined_InstallmentAndPartialNotSupported;
                    return ResultCode.Approved_Installment;
                case AuthorisationResult.Approved_DeferredTransaction:
                    return ResultCode.Approved_DeferredTransaction;

                // For this decline and the following ones through AsrpdNotSupported, the specific
                // code is kept only outside e-commerce, and e-commerce receives generic decline
                // 100.
                case AuthorisationResult.Declined_PinTriesExceeded:
                    if (!eCommerce)
                        return ResultCode.Declined_PinRetryCountExceeded;
                    return ResultCode.Declined_Generic;
                case AuthorisationResult.Declined_CardBlocked:
                    if (!eCommerce)
                        return ResultCode.Declined_CardBlockedPinRetryCountExceeded;
                    return ResultCode.Declined_Generic;
                case AuthorisationResult.Declined_CardBlacklisted:
                    return ResultCode.Declined_CardBlacklisted;
                case AuthorisationResult.Declined_PinMandatory:
                    if (!eCommerce)
                        return ResultCode.Declined_PinMandatoryFallbackNotAllowed;
                    return ResultCode.Declined_Generic;
                case AuthorisationResult.Declined_InvalidMerchant:
                    if (!eCommerce)
                        return ResultCode.Declined_InvalidMerchantRangeId;
                    return ResultCode.Declined_Generic;
                case AuthorisationResult.Declined_RestrictionDeclined:
                    if (!eCommerce)
                        return ResultCode.Declined_RestrictionDeclinedRestrictionNotAccepted;
                    return ResultCode.Declined_Generic;   
                case AuthorisationResult.Declined_AsrpdNotSupported:
                    if (!eCommerce)
                        return ResultCode.Declined_AsrpdNotSupported;
                    return ResultCode.Declined_Generic;
                // The condition is reversed here: a wrong expiry date gives the SCA code 161 only
                // for e-commerce, and 100 for any other entry mode.
                case AuthorisationResult.Declined_WrongCardExpiryDate:
                    if (eCommerce)
                        return ResultCode.Declined_ScaWrongExpiryDate;
                    return ResultCode.Declined_Generic;
                // A PIN change outside e-commerce reports 12. This is tested first, so it wins
                // over any declined restrictions. Otherwise a declined per-AID item outside
                // e-commerce downgrades the approval to 14; all other cases give 0.
                case AuthorisationResult.Approved:
                    if (source.TransactionTypeExtension == TransactionTypeExtension.ChangePin && !eCommerce)
                        return ResultCode.Approved_PinSetSuccessfully;
                    if (!HasDeclinedRestrictionsPerAidItems(source) || eCommerce)
                        return ResultCode.Approved;
                    return ResultCode.Approved_PartialAndRestrictedApproval;
                // A generic decline becomes 122 when some per-AID item was declined outside
                // e-commerce, and otherwise stays 100.
                case AuthorisationResult.Declined_Generic:
                    if (!HasDeclinedRestrictionsPerAidItems(source) || eCommerce)
                        return ResultCode.Declined_Generic;
                    return ResultCode.Declined_RestrictionDeclinedRestrictionNotAccepted;
                // A first strong-authentication demand maps to 128 for every entry mode. The
                // second-tap demand keeps 130 only outside e-commerce.
                case AuthorisationResult.Declined_StrongAuthenticationRequired:
                    return ResultCode.Declined_ScaRequiredForFirstAttempt;
                case AuthorisationResult.Declined_StrongAuthenticationRequiredSecondTap:
                    if (!eCommerce)
                        return ResultCode.Declined_ScaRequiredForSecondAttempt;
                    return ResultCode.Declined_Generic;

                // These results pass through by casting the enum value, which relies on each enum
                // member's number equalling its output code.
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
                    return (Int16) source.AuthorisationResult;

                // Product and fleet-data declines pass through the same way outside e-commerce;
                // e-commerce gets 100 instead.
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
                    if (!eCommerce)
                        return (Int16)source.AuthorisationResult;
                    return ResultCode.Declined_Generic;

                // Any value not listed is logged with its numeric value and answered as generic
                // decline, so an unknown result never throws here.
                default:
                    logger.FailedToConvertAuthorisationResult((Int16)source.AuthorisationResult);
                    return ResultCode.Declined_Generic;
            }
        }

        /// <summary>
        /// Called by AutoMapper; destination and context are ignored.
        /// </summary>
        public Int16 Convert(Unversioned.Messages.FE.AuthorisationResponse source, Int16 destination, ResolutionContext context)
        {
            return Convert(logger, source);
        }

        /// <summary>
        /// True only when RestrictionsPerAid and its Item list exist, the list is non-empty, and at
        /// least one item's result reports IsDeclined. A null authorisation gives false through the
        /// null-conditional chain.
        /// </summary>
        private static bool HasDeclinedRestrictionsPerAidItems(Unversioned.Messages.FE.AuthorisationResponse authorisation)
        {
            return authorisation?.RestrictionsPerAid?.Item != null && authorisation.RestrictionsPerAid.Item.Count > 0 && 
                   authorisation.RestrictionsPerAid.Item.Any(y => y.ItemAuthorisationResult.IsDeclined());
        }
    }
}
