/*
 * Turns the authorisation result of an AuthorisationResponse into a short completion reason code,
 * either through a static helper or as an AutoMapper type converter that hands its injected logger
 * to that helper. Approved variants collapse to Approved, some declines depend on whether the
 * entry mode is e-commerce, a fixed set of results pass through as their own number, and anything
 * unlisted is logged and reported as Generic.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Converter
{
	/// <summary>
	///     Maps a AuthorisationResult to a CompletionReasonCode.
	/// </summary>
	public class AuthorisationResultConverter : ITypeConverter<AuthorisationResponse, short>
	{
		private readonly IEp2ModelLogger logger;

		public AuthorisationResultConverter(IEp2ModelLogger logger)
		{
			this.logger = logger;
		}

		public static short Convert(IEp2ModelLogger logger, AuthorisationResponse source)
		{
			// Computed once up front, although only the PIN, blocked-card and expiry cases read
			// it.
			var isECommerce = source.PosEntryMode.IsECommerce();
			var result = source.AuthorisationResult;

			switch (result)
			{
					//// Approved
				case AuthorisationResult.Approved_OriginalReservationDataIncluded:
				case AuthorisationResult.Approved_PartialApproval:
				case AuthorisationResult.Approved_ParialAndRestrictedApproval:
				case AuthorisationResult.Approved_ConfirmAmount:
				case AuthorisationResult.Approved_CardholderIdRequired:
				case AuthorisationResult.Approved_Installment:
				case AuthorisationResult.Approved_InstallmentAndPartialApproval:
					return (short)CompletionReasonCode.Approved;

					//// Declined
				case AuthorisationResult.Declined_PinTriesExceeded:
					// For e-commerce, card-present detail such as PIN tries is reported as
					// Generic; the expiry case below does the reverse and gives ExpiryWrongDate
					// only for e-commerce.
					return isECommerce ? (short)CompletionReasonCode.Generic : (short)CompletionReasonCode.PinTriesExceeded;
				case AuthorisationResult.Declined_CardBlocked:
					return isECommerce ? (short)CompletionReasonCode.Generic : (short)CompletionReasonCode.CardBlocked;
				case AuthorisationResult.Declined_PinMandatory:
					return isECommerce ? (short)CompletionReasonCode.Generic : (short)CompletionReasonCode.CardWithoutPin;
				case AuthorisationResult.Declined_WrongCardExpiryDate:
					return isECommerce ? (short)CompletionReasonCode.ExpiryWrongDate : (short)CompletionReasonCode.Generic;
				case AuthorisationResult.Declined_InvalidMerchant:
				case AuthorisationResult.Declined_RestrictionDeclined:
				case AuthorisationResult.Declined_AsrpdNotSupported:
					return (short)CompletionReasonCode.Generic;
				case AuthorisationResult.Declined_WrongCurrency:
					return (short)CompletionReasonCode.InvalidCurrency;
				case AuthorisationResult.Declined_NotSupported:
					return (short)CompletionReasonCode.InvalidCurrency;

					//// Pass-throughs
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
				case AuthorisationResult.Approved:
					// The result's own number is returned as the completion code without
					// translation.
					return (short)result;
				default:
					// Unlisted results are logged with their number and fall back to Generic
					// rather than throwing.
					logger.FailedToConvertAuthorisationResult((short)result);
					return (short)CompletionReasonCode.Generic;
			}
		}

		public short Convert(AuthorisationResponse source, short destination, ResolutionContext context)
		{
			// Destination and context are ignored; the code depends only on the source response.
			return AuthorisationResultConverter.Convert(logger, source);
		}
	}
}
