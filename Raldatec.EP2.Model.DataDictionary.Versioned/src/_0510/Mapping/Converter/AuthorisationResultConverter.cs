/*
 * Turns the detailed authorisation result of a response into the short code sent in the 0510
 * message. Detailed approval variants collapse to plain Approved. Some declines map differently
 * depending on whether the POS entry mode is e-commerce, and plain codes pass through unchanged.
 * The AutoMapper converter instance delegates to the static Convert with its injected logger. Any
 * unlisted result is logged and reported as the general device error.
 */
using AutoMapper;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Converter
{
    public class AuthorisationResultConverter : ITypeConverter<AuthorisationResponse, short>
    {
        private readonly IEp2ModelLogger logger;

        public AuthorisationResultConverter(IEp2ModelLogger logger)
        {
            this.logger = logger;
        }

        /// <summary>
        /// Callers can use this without an AutoMapper context by passing the logger explicitly.
        /// </summary>
        public static short Convert(IEp2ModelLogger logger, AuthorisationResponse source)
        {
            // This is evaluated once before the switch, and only the PIN-tries, card-blocked,
            // PIN-mandatory and wrong-expiry cases read it.
            var isECommerce = source.PosEntryMode.IsECommerce();
            
            switch (source.AuthorisationResult)
            {
                case AuthorisationResult.Approved_OriginalReservationDataIncluded:
                case AuthorisationResult.Approved_PartialApproval:
                case AuthorisationResult.Approved_ParialAndRestrictedApproval:
                case AuthorisationResult.Approved_ConfirmAmount:
                case AuthorisationResult.Approved_CardholderIdRequired:
                case AuthorisationResult.Approved_Installment:
                case AuthorisationResult.Approved_InstallmentAndPartialApproval:
                case AuthorisationResult.Approved_DeferredTransaction:
                    return (short)AuthorisationResult.Approved;

                // For e-commerce these declines become the general device error, and otherwise the
                // matching reduced error code. For example, Declined_CardBlocked with a
                // non-e-commerce entry mode returns ReducedErrorCode.CardBlocked.
                case AuthorisationResult.Declined_PinTriesExceeded:
                    return isECommerce ? (short)DeviceMessageError.General : (short)ReducedErrorCode.PinTriesExceeded;

                case AuthorisationResult.Declined_CardBlocked:
                    return isECommerce ? (short)DeviceMessageError.General : (short)ReducedErrorCode.CardBlocked;

                case AuthorisationResult.Declined_PinMandatory:
                    return isECommerce ? (short)DeviceMessageError.General : (short)ReducedErrorCode.PinMandatory;

                // The split is reversed from the cases above: e-commerce gets the specific
                // wrong-expiry code, while other entry modes get the general error.
                case AuthorisationResult.Declined_WrongCardExpiryDate:
                    return isECommerce ? (short)ReducedErrorCode.WrongCardExpiryDate : (short)DeviceMessageError.General;

                case AuthorisationResult.Declined_InvalidMerchant:
                case AuthorisationResult.Declined_RestrictionDeclined:
                case AuthorisationResult.Declined_AsrpdNotSupported:
                    return (short)DeviceMessageError.General;

                case AuthorisationResult.Declined_WrongCurrency:
                case AuthorisationResult.Declined_NotSupported:
                    return (short)NtsApplicationReturnCode.TransactionNotSupported;

                // These results are returned as the numeric value of the enum member itself,
                // without translation.
                case AuthorisationResult.Approved:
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
            }

            // This is reached for any value the switch does not list, including values outside the
            // declared enum members.
            logger.FailedToConvertAuthorisationResult((short)source.AuthorisationResult);

            return (short)DeviceMessageError.General;
       }


        /// <summary>
        /// Destination and context are ignored, so the result depends only on the source and the
        /// logger.
        /// </summary>
        public short Convert(AuthorisationResponse source, short destination, ResolutionContext context)
        {
            return Convert(logger, source);
        }
    }
}
