/*
 * Maps the AuthorisationResult of an AuthorisationResponse to a short result code. It can be
 * called as a static helper or as an AutoMapper type converter that forwards to that helper with
 * an injected logger. Several results collapse to the generic approved (0) or declined (100)
 * codes, and four results depend on whether the POS entry mode is e-commerce. A fixed set of
 * results passes through as its own numeric value, and any other value is logged and reported as
 * declined.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Converter
{
    public class AuthorisationResultConverter : ITypeConverter<AuthorisationResponse, short>
    {
        /// <summary>
        /// This logger is handed to the static Convert, which writes to it only when a result has
        /// no mapping.
        /// </summary>
        private readonly IEp2ModelLogger logger;

        public AuthorisationResultConverter(IEp2ModelLogger logger)
        {
            this.logger = logger;
        }

        public static short Convert(IEp2ModelLogger logger, AuthorisationResponse source)
        {
            // These are the target codes returned by the switch. The pass-through cases below
            // return the enum's own numeric value instead.
            const short CtApproved = 0;
            const short CtApprovedOriginalReservationDataIncluded = 10;
            const short CtDeclined = 100;
            const short CtDeclinedNotSupported = 107;
            const short CtDeclinedPinTriesExceeded = 114;
            const short CtDeclinedCardBlocked = 115;
            const short CtDeclinedPinMandatory = 116;
            const short CtDeclinedWrongCardExpiryDate = 161;

            // Computed once because four cases choose their code by it. For example,
            // Declined_PinTriesExceeded gives 100 for e-commerce and 114 otherwise.
            var transactionIsECommerce = source.PosEntryMode.IsECommerce();

            switch (source.AuthorisationResult)
            {
                case AuthorisationResult.Approved_PartialApproval:
                case AuthorisationResult.Approved_ParialAndRestrictedApproval:
                case AuthorisationResult.Approved_ConfirmAmount:
                case AuthorisationResult.Approved_CardholderIdRequired:
                case AuthorisationResult.Approved_Installment:
                case AuthorisationResult.Approved_InstallmentAndPartialApproval:
                case AuthorisationResult.Approved_DeferredTransaction:
                    return CtApproved;
                case AuthorisationResult.Approved_OriginalReservationDataIncluded:
                    return transactionIsECommerce
                        ? CtApproved
                        : CtApprovedOriginalReservationDataIncluded;
                case AuthorisationResult.Declined_PinTriesExceeded:
                    return transactionIsECommerce
                        ? CtDeclined
                        : CtDeclinedPinTriesExceeded;
                case AuthorisationResult.Declined_CardBlocked:
                    return transactionIsECommerce
                        ? CtDeclined
                        : CtDeclinedCardBlocked;
                case AuthorisationResult.Declined_PinMandatory:
                    return transactionIsECommerce
                        ? CtDeclined
                        : CtDeclinedPinMandatory;
                // This case is the reverse of the cases above: the specific code 161 is used for
                // e-commerce and the generic decline 100 is used for all other entry modes.
                case AuthorisationResult.Declined_WrongCardExpiryDate:
                    return transactionIsECommerce
                        ? CtDeclinedWrongCardExpiryDate
                        : CtDeclined;
                case AuthorisationResult.Declined_InvalidMerchant:
                case AuthorisationResult.Declined_RestrictionDeclined:
                case AuthorisationResult.Declined_AsrpdNotSupported:
                    return CtDeclined;
                case AuthorisationResult.Declined_WrongCurrency:
                case AuthorisationResult.Declined_NotSupported:
                    return CtDeclinedNotSupported;
                // CT results that pass through unchanged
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
                case AuthorisationResult.CaptureCard_Generic:
                    // Casts the enum directly, so the caller receives the numeric value each of
                    // these members is defined with.
                    return (short)source.AuthorisationResult;
                default:
                    // An unlisted result is logged with its numeric value and becomes the generic
                    // decline 100 instead of throwing.
                    logger.FailedToConvertAuthorisationResult((short)source.AuthorisationResult);
                    return CtDeclined;
            }
        }

        /// <summary>
        /// AutoMapper entry point. The existing destination value and the context are ignored, and
        /// the result is computed from the source alone.
        /// </summary>
        public short Convert(AuthorisationResponse source, short destination, ResolutionContext context)
        {
            return Convert(logger, source);
        }
    }
}
