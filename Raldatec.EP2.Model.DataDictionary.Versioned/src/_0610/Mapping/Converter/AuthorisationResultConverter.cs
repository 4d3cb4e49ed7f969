using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Converter
{
    public class AuthorisationResultConverter : ITypeConverter<AuthorisationResponse, short>
    {
        private readonly IEp2ModelLogger logger;

        public AuthorisationResultConverter(IEp2ModelLogger logger)
        {
            this.logger = logger;
        }

        /// <summary>
        /// Maps an authorisation outcome to a protocol status code, and the result depends on
        /// whether the POS entry mode is e-commerce.
        /// </summary>
        public static short Convert(IEp2ModelLogger logger, AuthorisationResponse source)
        {
            // Computed once up front because several cases below pick a different code for
            // e-commerce.
            bool isEcommerce = source.PosEntryMode.IsECommerce();

            switch (source.AuthorisationResult)
            {
                // Both CMC and EP2 have the same code for these transactions as Approved (0)
                case AuthorisationResult.Approved_PartialApproval:
                case AuthorisationResult.Approved_ParialAndRestrictedApproval:
                case AuthorisationResult.Approved_ConfirmAmount:
                case AuthorisationResult.Approved_CardholderIdRequired:
                case AuthorisationResult.Approved_Installment:
                case AuthorisationResult.Approved_InstallmentAndPartialApproval:
                case AuthorisationResult.Approved_DeferredTransaction:
                    return AuthorisationStatus.Approved;
                // A PIN-related approval is never sent for e-commerce, which gets plain Approved
                // instead.
                case AuthorisationResult.Approved_OriginalReservationDataIncluded:
                    // For e-commerce it's not allowed to have the EMV OC "Approved, PIN Change/Unblock, PIN Data Incl"
                    if (isEcommerce)
                        return AuthorisationStatus.Approved;
                    else
                        return AuthorisationStatus.ApprovedPin;

                // For e-commerce, CMC can return pin declines, but CCT can not handle them. E-commerce trx are not allowed to have pin.
                case AuthorisationResult.Declined_PinTriesExceeded:
                    if (isEcommerce)
                        return AuthorisationStatus.Declined_Generic;
                    else
                        return AuthorisationStatus.ECB_PIN_Attempt_Count_Exceeded;
                case AuthorisationResult.Declined_CardBlocked:
                    if (isEcommerce)
                        return AuthorisationStatus.Declined_Generic;
                    else
                        return AuthorisationStatus.Declined_Pin_Entry_Blocked;
                case AuthorisationResult.Declined_PinMandatory:
                    if (isEcommerce)
                        return AuthorisationStatus.Declined_Generic;
                    else
                        return AuthorisationStatus.Declined_Pin_Data_Required;

                //For e-commerce, the CMC sends back an authorisationResult code of "Wrong card expiry date" (0x9F55 -> 161)
                //since we dont want to roll back our mapping and risk breaking other things, lets just "mute" the conversion for ECOM
                //CMC by default converts this code instead to "Declined" and the same tag/cmc code can also be used to indicate
                //that the "Card expired" which we then convert SUCCESSFULLY into that particular card decline.
                case AuthorisationResult.Declined_WrongCardExpiryDate:
                    // The mapping is inverted here on purpose: e-commerce reports card expired,
                    // while every other channel gets a generic decline.
                    if (isEcommerce)
                        return AuthorisationStatus.TIP_Card_Expired;
                    else
                        return AuthorisationStatus.Declined_Generic;

                case AuthorisationResult.Declined_InvalidMerchant:
                case AuthorisationResult.Declined_RestrictionDeclined:
                case AuthorisationResult.Declined_AsrpdNotSupported:
                    return AuthorisationStatus.Declined_Generic;
                case AuthorisationResult.Declined_WrongCurrency:
                    return AuthorisationStatus.Declined_Transaction_Invalid;
                case AuthorisationResult.Declined_NotSupported:
                    return AuthorisationStatus.Declined_Transaction_Invalid;
                // Only a non-e-commerce PIN change reports ApprovedUpdated; any other plain
                // approval is Approved.
                case AuthorisationResult.Approved:
                    {
                        if (source.TransactionTypeExtension == TransactionTypeExtension.ChangePin
                            && !isEcommerce)
                        {
                            return AuthorisationStatus.ApprovedUpdated;
                        }
                        else
                        {
                            return AuthorisationStatus.Approved;
                        }
                    }

                // These outcomes pass through as their own numeric value, so their enum values
                // must equal the protocol codes.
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
                case AuthorisationResult.CaptureCard_Generic:
                    return (short)source.AuthorisationResult;
                // An unknown outcome is logged and sent as a generic decline rather than throwing,
                // so the mapping never fails on new enum members.
                default:
                    logger.FailedToConvertAuthorisationResult((short)source.AuthorisationResult);
                    return AuthorisationStatus.Declined_Generic;
            }
        }

        /// <summary>
        /// AutoMapper entry point; it ignores the destination value and uses the logger given to
        /// the constructor.
        /// </summary>
        public short Convert(AuthorisationResponse source, short destination, ResolutionContext context)
        {
            return Convert(logger, source);
        }
    }
}
