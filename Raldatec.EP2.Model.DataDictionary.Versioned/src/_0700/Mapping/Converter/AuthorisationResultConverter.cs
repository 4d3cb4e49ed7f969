using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Common;
using AutoMapper;
using System.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Converter
{
	/// <summary>
	/// Extension of the normal <see cref="AuthorisationResult"/> <see cref="ITypeConverter{TSource, TDestination}"/>.
	/// 
	/// Legacy representation of <see cref="AuthorisationResult.Approved_PartialApproval"/> used a dedicated
	/// value ISO 8583 Response code, instead of a successful response code in combination of the restricted
	/// payment flag. This converter takes care of this exception.
	/// 
	/// Legacy representation of <see cref="AuthorisationResult.Declined_WrongCardExpiryDate"/> does not use a
	/// dedicated ISO8583 response code. This cannot be recovered when re-mapping from the new model.
	/// 
	/// <see cref="AuthorisationResult.Declined_StrongAuthenticationRequired"/> and
	/// <see cref="AuthorisationResult.Declined_StrongAuthenticationRequiredSecondTap"/> are decline result codes not
	/// defined by the original model.
	/// 
	/// Legacy representation of <see cref="AuthorisationResult.Declined_AsrpdNotSupported"/> is a generic decline code
	/// <see cref="AuthorisationResult.Declined_Generic"/> with the ISO8583 <see cref="AuthorisationResult"/> code 100.
	/// 
	/// <see cref="AuthorisationResult.Approved_Installment"/> is a success response with a partial payment using the
	/// installment payment feature. In legacy representation, a success code is used, ignoring the fact that the amount
	/// used was only a fraction of the total.
	/// </summary>
	public class AuthorisationResultConverter : ITypeConverter<AuthorisationResponse, short>
	{
		private readonly IEp2ModelLogger logger;

		public AuthorisationResultConverter(IEp2ModelLogger logger)
		{
			this.logger = logger;
		}

		/// <summary>
		/// E-commerce entry modes mostly collapse to plain Approved or Declined, while other entry
		/// modes keep the more specific legacy code. isContactless is computed but not used by any
		/// case.
		/// </summary>
		public static short Convert(IEp2ModelLogger logger, AuthorisationResponse source)
		{
			var isEcommerce = source.PosEntryMode.IsECommerce();
			var isContactless = source.PosEntryMode.IsContactless();

			switch (source.AuthorisationResult)
			{
				case AuthorisationResult.Approved_PartialApproval:
					return isEcommerce ? (short)IsoAuthorisationResultCode.Approved : (short)IsoAuthorisationResultCode.PartialApproval;
				case AuthorisationResult.Approved_ConfirmAmount:
					return isEcommerce ? (short)IsoAuthorisationResultCode.Approved : (short)IsoAuthorisationResultCode.MissingAmountRequestAndConfirm;
				case AuthorisationResult.Approved_CardholderIdRequired:
					return isEcommerce ? (short)IsoAuthorisationResultCode.Approved : (short)IsoAuthorisationResultCode.PartialApprovalAmountDefined;
				case AuthorisationResult.Approved_ParialAndRestrictedApproval:
					return isEcommerce ? (short)IsoAuthorisationResultCode.Approved : (short)IsoAuthorisationResultCode.Partial;
				case AuthorisationResult.Approved_OriginalReservationDataIncluded:
				case AuthorisationResult.Approved_DeferredTransaction:
					return (short)IsoAuthorisationResultCode.Approved;
				case AuthorisationResult.Approved_Installment:
					return (short)IsoAuthorisationResultCode.Approved;
				case AuthorisationResult.Approved_InstallmentAndPartialApproval:
					return isEcommerce ? (short)IsoAuthorisationResultCode.Approved : (short)IsoAuthorisationResultCode.PartialApproval;
				case AuthorisationResult.Declined_PinTriesExceeded:
					return isEcommerce ? (short)IsoAuthorisationResultCode.Declined : (short)IsoAuthorisationResultCode.DeclinedPinTryNumberExceeded;
				case AuthorisationResult.Declined_CardBlocked:
					return isEcommerce ? (short)IsoAuthorisationResultCode.Declined : (short)IsoAuthorisationResultCode.DeclinedCardBlocked;
				case AuthorisationResult.Declined_PinMandatory:
					return isEcommerce ? (short)IsoAuthorisationResultCode.Declined : (short)IsoAuthorisationResultCode.DeclinedPinMandatory;
				case AuthorisationResult.Declined_InvalidMerchant:
					return isEcommerce ? (short)IsoAuthorisationResultCode.Declined : (short)IsoAuthorisationResultCode.DeclinedInvalidMerchant;
				case AuthorisationResult.Declined_RestrictionDeclined:
					return isEcommerce ? (short)IsoAuthorisationResultCode.Declined : (short)IsoAuthorisationResultCode.DeclinedRestrictionsPerAidNotFulfilled;
				case AuthorisationResult.Declined_WrongCardExpiryDate:
					// This case inverts the usual pattern: only e-commerce gets the dedicated
					// expiry-date code.
					return isEcommerce ? (short)IsoAuthorisationResultCode.DeclinedCardExpiryDate : (short)IsoAuthorisationResultCode.Declined;

				// The following result codes are not defined within the old model. Therefore, a valid
				// representation within the domain model simply cannot be created.
				case AuthorisationResult.Declined_StrongAuthenticationRequired:
					// Returned for every entry mode, with no e-commerce fallback.
					return (short)IsoAuthorisationResultCode.DeclinedStrongAuthenticationRequired;
				case AuthorisationResult.Declined_StrongAuthenticationRequiredSecondTap:
					return isEcommerce ? (short)IsoAuthorisationResultCode.Declined : (short)IsoAuthorisationResultCode.AcquirerDeclined;
				case AuthorisationResult.Declined_Generic:
					// In case of EMV (comprising an application selection) a device might have no knowledge about
					// obligations on any card supported by the POS. Thus a generic decline code is returned per EMV Application.
					// This indicates a faulty application selection.
					return HasDeclinedRestrictionsPerAidItems(source)
						? isEcommerce
							? (short)IsoAuthorisationResultCode.Declined
							: (short)IsoAuthorisationResultCode.DeclinedRestrictionsPerAidNotFulfilled
						: (short)IsoAuthorisationResultCode.Declined;
				case AuthorisationResult.Approved:
					// A ChangePin approval maps to its own legacy code, and an approval carrying
					// any declined per-AID restriction item is reported as Partial outside
					// e-commerce.
					return source.TransactionTypeExtension == TransactionTypeExtension.ChangePin
						? isEcommerce ? (short)IsoAuthorisationResultCode.Approved : (short)IsoAuthorisationResultCode.ApprovedPartnerDoNothing
						: HasDeclinedRestrictionsPerAidItems(source)
							? isEcommerce
								? (short)IsoAuthorisationResultCode.Approved
								: (short)IsoAuthorisationResultCode.Partial
							: (short)IsoAuthorisationResultCode.Approved;

				// The following result codes are not defined within the old model. Therefore, a valid
				// representation within the domain model simply cannot be created.
				case AuthorisationResult.Declined_AsrpdNotSupported:
					return (short)IsoAuthorisationResultCode.Declined;
				case AuthorisationResult.Declined_NotSupported:
					return (short)IsoAuthorisationResultCode.NotSupported;

				// The following assignments are special since a legacy device will do nothing
				// with the Reversal, if an authorisation response with these response codes is returned.
				// In accordance to Mandatory_Online_Reversal_Requirements, the authorisation result has to be converted manually.
				case AuthorisationResult.CaptureCard_Generic:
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
					// These results are passed through as their numeric enum value, so the enum
					// values here must equal the legacy ISO codes.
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
					// Outside e-commerce these are also passed through as their numeric enum
					// value, with the same requirement that the enum values match the ISO codes.
					return isEcommerce ? (short)IsoAuthorisationResultCode.Declined : (short)source.AuthorisationResult;

				// The following cases are special since the execution of the following cases cannot be translated
				// back into the legacy model:

				case AuthorisationResult.CaptureCard_RecurringFailure:
				case AuthorisationResult.Declined_PosControlNotSupported:
				case AuthorisationResult.Declined_OriginalReservationDataIncluded:
				case AuthorisationResult.Declined_ReservationNotCompleterInTime:
				case AuthorisationResult.Declined_NotSupportedForTransactionType:
				// Unlisted results also land here: they are logged and reported as a plain
				// Declined instead of throwing.
				default:
					logger.FailedToConvertAuthorisationResult((short)source.AuthorisationResult);
					return (short)IsoAuthorisationResultCode.Declined;
			}
		}

		public short Convert(AuthorisationResponse source, short destination, ResolutionContext context)
		{
			return Convert(logger, source);
		}

		/// <summary>
		/// This is false when the response, the restriction list or its items are null or empty, so
		/// Generic and Approved then map to their plain codes.
		/// </summary>
		private static bool HasDeclinedRestrictionsPerAidItems(AuthorisationResponse authorisation) =>
			null != authorisation && null != authorisation.RestrictionsPerAid && null != authorisation.RestrictionsPerAid.Item
			&& authorisation.RestrictionsPerAid.Item.Count > 0 &&
			authorisation.RestrictionsPerAid.Item.Any(y => y.ItemAuthorisationResult.IsDeclined());
	}
}
