/*
 * Turns an internal AuthorisationResponse into the short code of the ThirdPartyAuthorisationResult
 * set. AutoMapper calls the instance Convert, which passes the injected logger to the static
 * Convert. The static Convert first checks whether the POS entry mode is e-commerce, then switches
 * on AuthorisationResult. Many specific approvals and declines shrink to plain Approved or
 * Declined_Generic for e-commerce, while other channels keep the specific code. For plain Approved
 * and Declined_Generic, declined items in RestrictionsPerAid can raise the result to a
 * restriction-specific code.
 */
using System.Linq;
using AutoMapper;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Converter
{
    /// <summary>
    /// Class AuthorisationResultConverter.
    /// </summary>
    public class AuthorisationResultConverter : ITypeConverter<AuthorisationResponse, short>
    {
        /// <summary>
        /// The logger
        /// </summary>
        private readonly IEp2ModelLogger logger;

        /// <summary>
        /// Initializes a new instance of the <see cref="AuthorisationResultConverter" /> class.
        /// </summary>
        /// <param name="logger">The logger.</param>
        public AuthorisationResultConverter(IEp2ModelLogger logger)
        {
            // The logger is used only by the default branch of the static Convert, to report a
            // result value that has no mapping.
            this.logger = logger;
        }

        /// <summary>
        /// Converters the specified source.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="source">The source.</param>
        /// <returns>System.Int16.</returns>
        public static short Convert(IEp2ModelLogger logger, AuthorisationResponse source)
        {
            // Computed once because most branches depend on it; source must not be null, as it is
            // dereferenced here before any check.
            var isEcommerce = source.PosEntryMode.IsECommerce();
            var isContactless = source.PosEntryMode.IsContactless();

            switch (source.AuthorisationResult)
            {
                case AuthorisationResult.Approved_PartialApproval:
                    // For e-commerce the approval detail is dropped and plain Approved is sent, so
                    // only non-e-commerce entry modes receive the partial-approval code; the next
                    // three cases follow the same rule.
                    return isEcommerce ? (short)ThirdPartyAuthorisationResult.Approved : (short)ThirdPartyAuthorisationResult.Approved_PartialApproval;
                case AuthorisationResult.Approved_ConfirmAmount:
                    return isEcommerce ? (short)ThirdPartyAuthorisationResult.Approved : (short)ThirdPartyAuthorisationResult.Approved_ConfirmAmount;
                case AuthorisationResult.Approved_CardholderIdRequired:
                    return isEcommerce ? (short)ThirdPartyAuthorisationResult.Approved : (short)ThirdPartyAuthorisationResult.Approved_CardholderIDRequired;
                case AuthorisationResult.Approved_ParialAndRestrictedApproval:
                    return isEcommerce ? (short)ThirdPartyAuthorisationResult.Approved : (short)ThirdPartyAuthorisationResult.Approved_PartialAndRestrictedApproval;
                case AuthorisationResult.Approved_OriginalReservationDataIncluded:
                    // this result code is not defined in ASD doc, Authorisation Response Code, one should use always Approved_DeferredTransaction
                    return (short)ThirdPartyAuthorisationResult.Approved;
                // Deferred and plain installment approvals ignore the entry mode and map the same
                // way for every channel.
                case AuthorisationResult.Approved_DeferredTransaction:
                    return (short)ThirdPartyAuthorisationResult.Approved;
                case AuthorisationResult.Approved_Installment:
                    return (short)ThirdPartyAuthorisationResult.Approved_Installment;
                case AuthorisationResult.Approved_InstallmentAndPartialApproval:
                    // E-commerce still keeps the installment part here and drops only the
                    // partial-approval part, giving Approved_Installment rather than plain
                    // Approved.
                    return isEcommerce ? (short)ThirdPartyAuthorisationResult.Approved_Installment : (short)ThirdPartyAuthorisationResult.Approved_InstallmentAndPartialApproval;
                case AuthorisationResult.Declined_PinTriesExceeded:
                    // The specific PIN, card, merchant and restriction declines below collapse to
                    // Declined_Generic for e-commerce and keep their own code otherwise.
                    return isEcommerce ? (short)ThirdPartyAuthorisationResult.Declined_Generic : (short)ThirdPartyAuthorisationResult.Declined_PinTriesExceeded;
                case AuthorisationResult.Declined_CardBlocked:
                    return isEcommerce ? (short)ThirdPartyAuthorisationResult.Declined_Generic : (short)ThirdPartyAuthorisationResult.Declined_CardBlocked;
                case AuthorisationResult.Declined_PinMandatory:
                    return isEcommerce ? (short)ThirdPartyAuthorisationResult.Declined_Generic : (short)ThirdPartyAuthorisationResult.Declined_PinMandatory;
                case AuthorisationResult.Declined_InvalidMerchant:
                    return isEcommerce ? (short)ThirdPartyAuthorisationResult.Declined_Generic : (short)ThirdPartyAuthorisationResult.Declined_InvalidMerchant;
                case AuthorisationResult.Declined_RestrictionDeclined:
                    return isEcommerce ? (short)ThirdPartyAuthorisationResult.Declined_Generic : (short)ThirdPartyAuthorisationResult.Declined_RestrictionDeclined;
                case AuthorisationResult.Declined_AsrpdNotSupported:
                    return isEcommerce ? (short)ThirdPartyAuthorisationResult.Declined_Generic : (short)ThirdPartyAuthorisationResult.Declined_AsrpdNotSupported;
                case AuthorisationResult.Declined_WrongCardExpiryDate:
                    return isEcommerce ? (short)ThirdPartyAuthorisationResult.Declined_WrongCardExpiryDate : (short)ThirdPartyAuthorisationResult.Declined_Generic;
                case AuthorisationResult.Declined_StrongAuthenticationRequired:
                    // For Swiss Ksv there's no ecommerce implication for this auth result
                    return (short)ThirdPartyAuthorisationResult.Declined_StrongAuthenticationRequired;
                case AuthorisationResult.Declined_StrongAuthenticationRequiredSecondTap:
                    return isEcommerce ? (short)ThirdPartyAuthorisationResult.Declined_Generic : (short)ThirdPartyAuthorisationResult.Declined_StrongAuthenticationRequiredSecondTap;
                case AuthorisationResult.Declined_Generic:
                    // A generic decline with at least one declined item in RestrictionsPerAid
                    // becomes RestrictionDeclined outside e-commerce; with no such item it stays
                    // generic whatever the channel.
                    if (HasDeclinedRestrictionsPerAidItems(source))
                    {
                        return isEcommerce ? (short)ThirdPartyAuthorisationResult.Declined_Generic : (short)ThirdPartyAuthorisationResult.Declined_RestrictionDeclined;
                    }

                    return (short)ThirdPartyAuthorisationResult.Declined_Generic;
                case AuthorisationResult.Approved:
                    // The PIN-change check comes before the restriction check, so a PIN change
                    // whose per-AID items include a decline still yields Approved_PinChanged for
                    // non-e-commerce. For example, Approved plus ChangePin gives Approved for
                    // e-commerce and Approved_PinChanged at a terminal.
                    if (source.TransactionTypeExtension == TransactionTypeExtension.ChangePin)
                    {
                        return isEcommerce ? (short)ThirdPartyAuthorisationResult.Approved : (short)ThirdPartyAuthorisationResult.Approved_PinChanged;
                    }

                    // if restrictionsPerAid contains item with a declined ItemAuthorisationResult
                    if (HasDeclinedRestrictionsPerAidItems(source))
                    {
                        // An approval where some per-AID items were declined is reported outside
                        // e-commerce as partial and restricted approval.
                        return isEcommerce ? (short)ThirdPartyAuthorisationResult.Approved : (short)ThirdPartyAuthorisationResult.Approved_PartialAndRestrictedApproval;
                    }

                    // An approval with no PIN change and no declined per-AID item is plain
                    // Approved for every channel.
                    return (short)ThirdPartyAuthorisationResult.Approved;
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
                    // These members are not translated: the internal enum's numeric value is
                    // returned as the output code for every channel. Renumbering any of them
                    // changes what is sent.
                    return (short)source.AuthorisationResult;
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
                    // Declines for fleet and additional-data checks pass their own numeric value
                    // through outside e-commerce and become Declined_Generic for e-commerce.
                    return isEcommerce ? (short)ThirdPartyAuthorisationResult.Declined_Generic : (short)source.AuthorisationResult;
                default:
                    // Any result not listed above is logged with its numeric value and then mapped
                    // to a generic decline instead of throwing.
                    logger.FailedToConvertAuthorisationResult((short)source.AuthorisationResult);
                    return (short)ThirdPartyAuthorisationResult.Declined_Generic;
            }
        }

        /// <summary>
        /// Converts the specified source.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="context">The context.</param>
        /// <returns>System.Int16.</returns>
        public short Convert(AuthorisationResponse source, short destination, ResolutionContext context)
        {
            // The AutoMapper entry point ignores destination and context; the result depends only
            // on source and the injected logger.
            return Convert(logger, source);
        }

        /// <summary>
        /// Determines whether [has declined restrictions per aid items] [the specified authorisation].
        /// </summary>
        /// <param name="authorisation">The authorisation.</param>
        /// <returns>bool.</returns>
        private static bool HasDeclinedRestrictionsPerAidItems(AuthorisationResponse authorisation)
        {
            // True only when the response, RestrictionsPerAid and its Item list are all non-null
            // and at least one item's ItemAuthorisationResult satisfies IsDeclined. A null
            // anywhere on that chain, or an empty list, gives false.
            if (authorisation?.RestrictionsPerAid?.Item != null &&
                authorisation.RestrictionsPerAid.Item.Count > 0 &&
                authorisation.RestrictionsPerAid.Item.Any(y => y.ItemAuthorisationResult.IsDeclined()))
            {
                return true;
            }

            return false;
        }
    }
}
