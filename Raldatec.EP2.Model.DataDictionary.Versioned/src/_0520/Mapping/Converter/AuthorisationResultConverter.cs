/*
 * Maps an authorisation response's result to a short result code for the versioned model. It can
 * be called directly through the static method, or used as an AutoMapper type converter whose
 * instance method forwards with its injected logger. Approved variants collapse to 0, and some
 * declines get codes that depend on whether the POS entry mode is e-commerce. Others collapse to
 * 100 or 107, a listed set passes its numeric enum value through, and anything else is logged and
 * becomes 100.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Converter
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
            // This is computed once before the switch, but only the PIN-tries, card-blocked,
            // PIN-mandatory and expiry-date cases read it.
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
                    return 0;
                case AuthorisationResult.Declined_PinTriesExceeded:
                    // For example, exceeded PIN tries on an e-commerce entry mode yield 100, and
                    // on any other mode yield 114.
                    return (short)(isECommerce ? 100 : 114);
                case AuthorisationResult.Declined_CardBlocked:
                    return (short)(isECommerce ? 100 : 115);
                case AuthorisationResult.Declined_PinMandatory:
                    return (short)(isECommerce ? 100 : 116);
                case AuthorisationResult.Declined_WrongCardExpiryDate:
                    // The choice is reversed from the cases above: the specific code 161 goes only
                    // to e-commerce, and other entry modes get 100.
                    return (short)(isECommerce ? 161 : 100);
                case AuthorisationResult.Declined_InvalidMerchant:
                case AuthorisationResult.Declined_RestrictionDeclined:
                case AuthorisationResult.Declined_AsrpdNotSupported:
                    return 100;
                case AuthorisationResult.Declined_WrongCurrency:
                case AuthorisationResult.Declined_NotSupported:
                    return 107;
                // Plain Approved is passed through as its own enum value, not the 0 used for the
                // approved variants above, so changing that enum value changes the code produced.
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
                default:
                    // An unlisted result does not throw: its raw value is logged and the caller
                    // receives 100.
                    logger.FailedToConvertAuthorisationResult((short)source.AuthorisationResult);
                    return 100;
            }
        }

        /// <summary>
        /// The destination and context are ignored, so the result depends only on the source.
        /// </summary>
        public short Convert(AuthorisationResponse source, short destination, ResolutionContext context)
        {
            return Convert(logger, source);
        }
    }
}
