/*
 * Builds a submission object, of any ISubmission type with a parameterless constructor, from a
 * completed authorisation conversation, the selected application and the communication context.
 * GetSubmission chooses one of two builders by whether the request's POS entry mode is e-commerce.
 * Each builder first fills the common fields in an object initializer. Response fields are read
 * with null-conditional access, so a conversation without a response yields nulls instead of
 * throwing. Fields that depend on the approval result, entry mode, transaction type or EP2 version
 * are then set or cleared afterwards, so later steps can override what the initializer assigned.
 */
using Raldatec.EP2.Client.GenericClientInterface.Types;
using Raldatec.EP2.Client.GenericClientInterface.Types.Card;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
using Raldatec.EP2.Model.Security;
using System.Linq;
using System.Security.Cryptography;

namespace Raldatec.EP2.Client.GenericClientInterface.MiSubm
{
	static class SubmissionHelper
	{
		/// <summary>
		/// The request message and its PosEntryMode must be non-null here, because both builders
		/// dereference them directly. The response message and the application may be null.
		/// </summary>
		public static T GetSubmission<T>(AuthorisationConversation authorisation, IApplication application, CommunicationContext communicationContext)
			where T : ISubmission, new()
		{
			if (authorisation.RequestMessage.PosEntryMode.IsECommerce())
			{
				return GetSubmissionECommerce<T>(authorisation, application, communicationContext);
			}
			else
			{
				return GetSubmissionCardPresent<T>(authorisation, application, communicationContext);
			}
		}

		/// <summary>
		/// Builds a submission for card-present entry modes. The acquirer public key index is
		/// parsed from the context's key on every call, so an unparsable key or format fails the
		/// whole submission. Conditional blocks run in order, and the EP2 version block can null
		/// fields set by the initializer.
		/// </summary>
		static T GetSubmissionCardPresent<T>(AuthorisationConversation authorisation, IApplication application, CommunicationContext communicationContext)
			where T : ISubmission, new()
		{
			var retVal = new T
			{
				AcquirerId = authorisation.RequestMessage.AcquirerId,
				AcquirerPublicKeyIndex = new byte[] { Common.Security.KeyManagement.Ep2Key.Parse(communicationContext.PublicKey, communicationContext.PublicKeyFormat).PublicKeyIndex },
				AcquirerTransactionCertificate = authorisation.AcquirerTransactionCertificate,
				AdditionalInfo = authorisation.ResponseMessage?.AdditionalInfo,
				ApplicationConfigurationVersion = application?.ApplicationConfigurationVersion,
				ApplicationExpirationDate = authorisation.ApplicationExpirationDate,
				EncryptedApplicationExpirationDate = (authorisation.ApplicationExpirationDateEncrypted == null) ? null : new EncryptedDataElement<ExpirationDate>
				{
					Ciphertext = authorisation.ApplicationExpirationDateEncrypted
				},
				Aid = authorisation.RequestMessage.Aid,
				AmountTip = authorisation.AmountTip,
				ApplicationPan = new EncryptedDataElement<string>
				{
					Ciphertext = authorisation.ApplicationPanEncrypted
				},
				AuthorisationResponseCode = authorisation.ResponseMessage?.AuthorisationResponseCode,
				AuthorisationResult = authorisation.ResponseMessage?.AuthorisationResult,
				BrandDomestic = application?.BrandDomestic,
				Brand = application?.Brand,
				ContactlessKernelId = (authorisation.RequestMessage.ContactlessKernelId?.Length > 0) ? authorisation.RequestMessage.ContactlessKernelId : null,
				CustomerData = authorisation.ResponseMessage?.CustomerData,
				CardholderVerificationMethodResults = authorisation.RequestMessage.CardholderVerificationMethodResults,
				MessageType = authorisation.MessageType,
				NumberOfInstallments = authorisation.ResponseMessage?.Installment?.NumberOfInstallments?.First(),
				OriginalReservationData = authorisation.ResponseMessage?.OriginalReservationData,
				OriginalTransactionData = authorisation.ResponseMessage?.OriginalTransactionData,
				PaymentAccountReference = authorisation.ResponseMessage?.PaymentAccountReference,
				PosEntryMode = authorisation.RequestMessage.PosEntryMode.Value,
				ProductRecords = authorisation.ProductRecords,
				RestrictionsPerAid = authorisation.ResponseMessage?.RestrictionsPerAid,
				SessionKeyCryptogram = authorisation.SessionKeyCryptogram,
				TerminalId = authorisation.RequestMessage.TerminalId,
				TerminalVerificationResults = authorisation.RequestMessage.TerminalVerificationResults,
				TransactionAmount = authorisation.RequestMessage.AmountAuthorised,
				TransactionDateTime = authorisation.RequestMessage.TransactionDateTime,
				TransactionReferenceNumber = authorisation.ResponseMessage?.TransactionReferenceNumber,
				TransactionSequenceCounter = authorisation.RequestMessage.TransactionSequenceCounter,
				TransactionTypeExtension = authorisation.RequestMessage.TransactionTypeExtension,
				TokenCryptogram = authorisation.RequestMessage.TokenCryptogram,
				TokenRequestorId = authorisation.RequestMessage.TokenRequestorId,
				Wallet = authorisation.Wallet
			};

			if (authorisation.ResponseMessage != null && authorisation.ResponseMessage.AuthorisationResult.IsApproved())
			{
				// The authorised amount and authorisation code are copied only for an approved
				// result; for any other result they keep the type's defaults.
				retVal.AmountAuthorised = authorisation.ResponseMessage.AmountAuthorised;
				retVal.AuthorisationCode = authorisation.ResponseMessage.AuthorisationCode;
			}

			if (authorisation.ResponseMessage != null && authorisation.ResponseMessage.AuthorisationResult.IsPartialApproved())
			{
				// The requested amount is cloned so that subtracting does not change the request's
				// own amount. For example, requested 100.00 and approved 60.00 gives an
				// AmountRemaining of 40.00. This check is independent of the approved check above.
				var amountAuthorised = authorisation.RequestMessage.AmountAuthorised.Clone();
				amountAuthorised.Value -= authorisation.ResponseMessage.AmountAuthorised.Value;
				retVal.AmountRemaining = amountAuthorised;
			}

			if (authorisation.RequestMessage.TransactionTypeExtension == TransactionTypeExtension.CashbackTransaction)
			{
				// AmountOther is taken from the response only for cashback, and is null when there
				// is no response.
				retVal.AmountOther = authorisation.ResponseMessage?.AmountOther;
			}

			if (authorisation.RequestMessage.PosEntryMode.IsEmv())
			{
				// Chip data is copied only for EMV entry modes; for magnetic stripe and other
				// modes these fields stay unset.
				retVal.ApplicationCryptogram = authorisation.ApplicationCryptogram;
				retVal.ApplicationEffectiveDate = authorisation.RequestMessage.ApplicationEffectiveDate;
				retVal.ApplicationInterchangeProfile = authorisation.RequestMessage.ApplicationInterchangeProfile;
				retVal.ApplicationPanSequenceNumber = authorisation.RequestMessage.ApplicationPanSequenceNumber;
				retVal.ApplicationTransactionCounter = authorisation.RequestMessage.ApplicationTransactionCounter;
				retVal.CryptogramInformationData = authorisation.CryptogramInformationData;
				// DataAuthenticationCode is explicitly left null for EMV submissions.
				retVal.DataAuthenticationCode = null;
				// IccDynamicNumber is 8 bytes from a cryptographic random generator, so two
				// submissions built from the same authorisation get different values.
				retVal.IccDynamicNumber = new byte[8];
				using (var randomNumberGenerator = RandomNumberGenerator.Create())
				{
					randomNumberGenerator.GetBytes(retVal.IccDynamicNumber);
				}
				// The issuer country code comes from the card only when it is an EmvCardBase; any
				// other card type, or none, gives null.
				retVal.IssuerCountryCode = (authorisation.Card as EmvCardBase)?.IssuerCountryCode;
				retVal.IssuerApplicationData = authorisation.IssuerApplicationData;
				retVal.IssuerScriptResults = authorisation.IssuerScriptResults;
				retVal.OriginalReservationEmvData = authorisation.ResponseMessage?.OriginalReservationEmvData;
				retVal.UnpredictableNumber = authorisation.RequestMessage.UnpredictableNumber;

				// Contactless terminal capabilities are added only when the entry mode is both EMV
				// and contactless.
				if (authorisation.RequestMessage.PosEntryMode.IsContactless())
				{
					retVal.ContactlessTerminalCapabilities = authorisation.RequestMessage.ContactlessTerminalCapabilities;
				}
			}

			if (authorisation.RequestMessage.PosEntryMode.IsEmv() || authorisation.RequestMessage.PosEntryMode.IsMagStripe())
			{
				// The service code is sent for EMV and magnetic stripe entry modes only.
				retVal.ServiceCode = authorisation.RequestMessage.ServiceCode;
			}

			if (authorisation.RequestMessage.PosEntryMode.IsContactless())
			{
				// Unlike the terminal capabilities above, these contactless fields are set for any
				// contactless entry mode, without requiring the EMV check.
				retVal.ContactlessCustomerExclusiveData = authorisation.RequestMessage.ContactlessCustomerExclusiveData;
				retVal.ContactlessFormFactorIndicator = authorisation.RequestMessage.ContactlessFormFactorIndicator;
				retVal.ContactlessThirdPartyData = authorisation.RequestMessage.ContactlessThirdPartyData;
			}

			if (int.Parse(communicationContext.Ep2Version) >= 700)
			{
				// int.Parse throws if Ep2Version is not a plain integer. For "700" or above, a
				// mobile POS entry mode or any of these three transaction type extensions clears
				// the card and application fields that the initializer filled.
				if (authorisation.RequestMessage.PosEntryMode == Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.PosEntryMode.MobilePOS ||
					authorisation.RequestMessage.TransactionTypeExtension == TransactionTypeExtension.QuasiCashTransactionMobilePos ||
					authorisation.RequestMessage.TransactionTypeExtension == TransactionTypeExtension.DomesticPayPack ||
					authorisation.RequestMessage.TransactionTypeExtension == TransactionTypeExtension.PaymentTransaction)
				{
					retVal.ApplicationConfigurationVersion = null;
					retVal.ApplicationExpirationDate = null;
					retVal.EncryptedApplicationExpirationDate = null;
					retVal.Aid = null;
					retVal.ApplicationPan = null;
					retVal.BrandDomestic = null;
					retVal.Brand = null;
					retVal.CardholderVerificationMethodResults = null;
					retVal.TerminalVerificationResults = null;
				}
			}

			if (retVal.OriginalReservationData != null)
			{
				// Brand and BrandDomestic are removed from the original reservation data carried
				// into the submission. The brand travels in the submission's own Brand fields
				// instead.
				retVal.OriginalReservationData.Brand = null;
				retVal.OriginalReservationData.BrandDomestic = null;
			}

			return retVal;
		}

		/// <summary>
		/// Builds a submission for e-commerce entry modes. It adds the e-commerce, in-app, wallet,
		/// partial purchase and terminal location fields. It leaves out tip, kernel, terminal
		/// verification and the EMV, service code and contactless data. MessageType is fixed at 1
		/// instead of copied from the conversation.
		/// </summary>
		static T GetSubmissionECommerce<T>(AuthorisationConversation authorisation, IApplication application, CommunicationContext communicationContext)
			where T : ISubmission, new()
		{
			var retVal = new T
			{
				AcquirerId = authorisation.RequestMessage.AcquirerId,
				AcquirerPublicKeyIndex = new byte[] { Common.Security.KeyManagement.Ep2Key.Parse(communicationContext.PublicKey, communicationContext.PublicKeyFormat).PublicKeyIndex },
				AcquirerTransactionCertificate = authorisation.AcquirerTransactionCertificate,
				ApplicationConfigurationVersion = application?.ApplicationConfigurationVersion,
				ApplicationExpirationDate = authorisation.ApplicationExpirationDate,
				EncryptedApplicationExpirationDate = (authorisation.ApplicationExpirationDateEncrypted == null) ? null : new EncryptedDataElement<ExpirationDate>
				{
					Ciphertext = authorisation.ApplicationExpirationDateEncrypted
				},
				Aid = authorisation.RequestMessage.Aid,
				ApplicationPan = new EncryptedDataElement<string>
				{
					Ciphertext = authorisation.ApplicationPanEncrypted
				},
				AuthorisationResponseCode = authorisation.ResponseMessage?.AuthorisationResponseCode,
				AuthorisationResult = authorisation.ResponseMessage?.AuthorisationResult,
				BrandDomestic = application?.BrandDomestic,
				Brand = application?.Brand,
				CustomerData = authorisation.ResponseMessage?.CustomerData,
				CardholderVerificationMethodResults = authorisation.RequestMessage.CardholderVerificationMethodResults,
				ECommerceCardNumber = authorisation.RequestMessage.ECommerceCardNumber,
				ElectronicCommerceIndicator = authorisation.RequestMessage.ElectronicCommerceIndicator,
				InAppFlag = authorisation.RequestMessage.InAppFlag,
				WalletProvider = authorisation.RequestMessage.WalletProvider,
				MessageType = 1,
				NumberOfInstallments = authorisation.ResponseMessage?.Installment?.NumberOfInstallments?.First(),
				OriginalReservationData = authorisation.ResponseMessage?.OriginalReservationData,
				OriginalTransactionData = authorisation.ResponseMessage?.OriginalTransactionData,
				OriginalTransactionSequenceCounter = authorisation.OriginalTransactionSequenceCounter,
				PartialPurchaseCounter = authorisation.RequestMessage.PartialPurchaseCounter,
				PartialPurchaseFinalFlag = authorisation.RequestMessage.PartialPurchaseFinalFlag,
				PaymentAccountReference = authorisation.ResponseMessage?.PaymentAccountReference,
				PosEntryMode = authorisation.RequestMessage.PosEntryMode.Value,
				PosTerminalLocation = authorisation.RequestMessage.PosTerminalLocation,
				ProductRecords = authorisation.ProductRecords,
				SessionKeyCryptogram = authorisation.SessionKeyCryptogram,
				TerminalId = authorisation.RequestMessage.TerminalId,
				TransactionAmount = authorisation.RequestMessage.AmountAuthorised,
				TransactionDateTime = authorisation.RequestMessage.TransactionDateTime,
				TransactionReferenceNumber = authorisation.ResponseMessage?.TransactionReferenceNumber,
				TransactionSequenceCounter = authorisation.RequestMessage.TransactionSequenceCounter,
				TransactionTypeExtension = authorisation.RequestMessage.TransactionTypeExtension,
				TokenCryptogram = authorisation.RequestMessage.TokenCryptogram,
				TokenRequestorId = authorisation.RequestMessage.TokenRequestorId,
				Wallet = authorisation.Wallet
			};

			if (authorisation.ResponseMessage != null && authorisation.ResponseMessage.AuthorisationResult.IsApproved())
			{
				// As in the card-present builder, the amount and authorisation code are copied
				// only on approval. Partial approval and cashback get no special handling here.
				retVal.AmountAuthorised = authorisation.ResponseMessage.AmountAuthorised;
				retVal.AuthorisationCode = authorisation.ResponseMessage.AuthorisationCode;

				// For an approved e-commerce quasi-cash transaction, the original transaction
				// sequence counter replaces the request's counter. When the original is null, the
				// request's counter from the initializer is kept.
				if (authorisation.RequestMessage.TransactionTypeExtension == TransactionTypeExtension.QuasiCashTransactionECommerce)
				{
					retVal.TransactionSequenceCounter = authorisation.OriginalTransactionSequenceCounter ?? retVal.TransactionSequenceCounter;
				}
			}

			if (retVal.OriginalReservationData != null)
			{
				// The same clearing of Brand and BrandDomestic in the original reservation data as
				// in the card-present builder.
				retVal.OriginalReservationData.Brand = null;
				retVal.OriginalReservationData.BrandDomestic = null;
			}

			return retVal;
		}
	}
}
