/*
 * Turns an AuthorisationResponse into a short result code for AutoMapper, picking the code from
 * the authorisation result and, for some results, from whether the POS entry mode is e-commerce.
 * The instance Convert is the ITypeConverter entry point and passes its stored logger to the
 * static Convert, which holds the whole mapping. Results without a case are logged and mapped to
 * 100.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Converter
{
    public class AuthorisationResultConverter : ITypeConverter<AuthorisationResponse, short>
    {
        /// <summary>
        /// Passed to the static Convert, which uses it only for results that fall to the default
        /// case.
        /// </summary>
        private readonly IEp2ModelLogger logger;

        public AuthorisationResultConverter(IEp2ModelLogger logger)
        {
            this.logger = logger;
        }

        public static short Convert(IEp2ModelLogger logger, AuthorisationResponse source)
        {
            // Computed once up front because several cases choose their code by entry mode, e.g.
            // Declined_CardBlocked yields 100 for e-commerce and 115 otherwise.
            var isECommerce = source.PosEntryMode.IsECommerce();
            switch (source.AuthorisationResult)
            {
                // Every approval variant listed here collapses to the plain approval code 0.
                case AuthorisationResult.Approved_PartialApproval:
                case AuthorisationResult.Approved_ParialAndRestrictedApproval:
                case AuthorisationResult.Approved_ConfirmAmount:
                case AuthorisationResult.Approved_CardholderIdRequired:
                case AuthorisationResult.Approved_Installment:
                case AuthorisationResult.Approved_InstallmentAndPartialApproval:
                case AuthorisationResult.Approved_DeferredTransaction:
                    return 0;
                case AuthorisationResult.Approved_OriginalReservationDataIncluded:
                    return isECommerce ? (short)0 : (short)10;
                case AuthorisationResult.Declined_PinTriesExceeded:
                    return isECommerce ? (short)100 : (short)114;
                case AuthorisationResult.Declined_CardBlocked:
                    return isECommerce ? (short)100 : (short)115;
                case AuthorisationResult.Declined_PinMandatory:
                    return isECommerce ? (short)100 : (short)116;
                // The other entry-mode cases give e-commerce the generic 100. A wrong expiry date
                // is the reverse: it gets the specific code 161 only for e-commerce and 100
                // otherwise.
                case AuthorisationResult.Declined_WrongCardExpiryDate:
                    return isECommerce ? (short)161 : (short)100;
                case AuthorisationResult.Declined_InvalidMerchant:
                case AuthorisationResult.Declined_RestrictionDeclined:
                case AuthorisationResult.Declined_AsrpdNotSupported:
                    return 100;
                case AuthorisationResult.Declined_WrongCurrency:
                case AuthorisationResult.Declined_NotSupported:
                    return 107;
                // For these results the enum's own numeric value is passed through unchanged as
                // the code.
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
                // Any result not listed is logged with its numeric value and mapped to 100 instead
                // of throwing.
                default:
                    logger.FailedToConvertAuthorisationResult((short)source.AuthorisationResult);
                    return 100;
            }
        }

        /// <summary>
        /// AutoMapper entry point; the destination value and context are ignored.
        /// </summary>
        public short Convert(AuthorisationResponse source, short destination, ResolutionContext context)
        {
            return Convert(logger, source);
        }
    }
}
