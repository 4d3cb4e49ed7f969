/*
 * Builds EP2 front-end authorisation requests, reversal notifications and offline authorisation
 * responses from card objects, terminal state and earlier request/response conversations. The main
 * path is GetAuthorisationRequest: it dispatches on the runtime card type to a per-medium builder.
 * Those builders start from GetBasicAuthorisationRequest, EMV cards also start a card session in
 * GetBasicEmvAuthorisationRequest, and kernel or e-commerce extension methods then patch more
 * fields onto the same request object. Afterwards GetAuthorisationRequest clears or overrides
 * fields by transaction type extension and rejects offline approval for types that
 * AllowsOfflineApproval excludes. The EP2 version string is parsed as an integer and compared with
 * 630, 700 and 710 to choose fields, and most builders advance the terminal's sequence counter
 * once per request.
 */
using Raldatec.Common.AmountLibrary.Resources;
using Raldatec.EMV.Common;
using Raldatec.EMV.Session;
using Raldatec.EP2.Client.GenericClientInterface.Templates;
using Raldatec.EP2.Client.GenericClientInterface.Types;
using Raldatec.EP2.Client.GenericClientInterface.Types.Card;
using Raldatec.EP2.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.Security;
using System;

namespace Raldatec.EP2.Client.GenericClientInterface.Fe
{
	/// <summary>
	/// Static helpers, many written as extension methods on card types, so callers can write
	/// card.GetAuthorisationRequest(...).
	/// </summary>
	public static class AuthorisationRequestHelper
	{
		/// <summary>
		/// Response code used for offline responses when isOfflineApproved is true; the declined
		/// counterpart below is used otherwise.
		/// </summary>
		public static readonly string AuthorisationResponseCode_OfflineApproved = "Y1";

		public static readonly string AuthorisationResponseCode_OfflineDeclined = "Z1";

		/// <summary>
		/// Builds a cancel-reservation request that carries no amount and no card data, only
		/// identifiers and a fresh sequence counter. The entry mode and transaction type are fixed
		/// whatever ep2Version says, and the timestamp is the current local time.
		/// </summary>
		public static AuthorisationRequest GetAuthorisationRequestCancelReservation0610(string ep2Version, long acquirerId, Terminal terminal, long transactionReferenceNumber)
		{
			return new AuthorisationRequest
			{
				AcquirerId = acquirerId,
				Ep2SpecVersion = ep2Version,
				MessageNumber = 1,
				PosEntryMode = PosEntryMode.ECommerceFullyAuthenticated,
				TerminalId = terminal.TerminalId,
				TransactionDateTime = DateTimeOffset.Now,
				TransactionReferenceNumber = transactionReferenceNumber,
				TransactionSequenceCounter = terminal.GetNextTransactionSequenceCounter(),
				TransactionTypeExtension = TransactionTypeExtension.CancelReservationBefore0620Tnl256
			};
		}

		/// <summary>
		/// Builds a reservation continuation carrying only the amount and references, with no card
		/// data. int.Parse throws a FormatException on a non-numeric version string.
		/// </summary>
		public static AuthorisationRequest GetAuthorisationRequestReservationContinue(string ep2Version, long acquirerId, Terminal terminal, TransactionTypeExtension transactionTypeExtension, long transactionReferenceNumber, Amount amount)
		{
			// The parsed number drives the entry mode. For example, "0710" parses to 710, so the
			// contactless magstripe mode is used, while "0700" gives 700 and Unknown.
			int ep2NumericVersion = int.Parse(ep2Version);
			return new AuthorisationRequest
			{
				AcquirerId = acquirerId,
				AmountAuthorised = amount,
				Ep2SpecVersion = ep2Version,
				MessageNumber = 1,
				PartialApprovalFlag = GetPartialApprovalFlag(terminal, transactionTypeExtension, ep2NumericVersion),
				PosEntryMode = ((ep2NumericVersion >= 710) ? PosEntryMode.ContactlessMagsripeEntry : PosEntryMode.Unknown),
				TerminalId = terminal.TerminalId,
				TransactionDateTime = DateTimeOffset.Now,
				TransactionReferenceNumber = transactionReferenceNumber,
				TransactionSequenceCounter = terminal.GetNextTransactionSequenceCounter(),
				TransactionTypeExtension = transactionTypeExtension
			};
		}

		/// <summary>
		/// Below version 710 the full card path runs, including any EMV session start and the
		/// post-build checks in GetAuthorisationRequest. At 710 and above a minimal request without
		/// card data is returned. transactionDateTime is used only in the first branch; the second
		/// stamps DateTimeOffset.Now.
		/// </summary>
		public static AuthorisationRequest GetAuthorisationRequestPreAuthorisationContinue(string ep2Version, long acquirerId, Terminal terminal, ECommerceCard card, TransactionTypeExtension transactionTypeExtension, long transactionReferenceNumber, Amount amount, DateTimeOffset transactionDateTime)
		{
			if (int.Parse(ep2Version) < 710)
			{
				AuthorisationRequest authorisationRequest = GetAuthorisationRequest(card, ep2Version, acquirerId, terminal, amount, transactionDateTime, transactionTypeExtension);
				// The card-based builders never set TransactionReferenceNumber, so it has to be
				// assigned after the request comes back.
				authorisationRequest.TransactionReferenceNumber = transactionReferenceNumber;
				return authorisationRequest;
			}
			// Unlike the reservation continuation, this request sets no PartialApprovalFlag.
			return new AuthorisationRequest
			{
				AcquirerId = acquirerId,
				AmountAuthorised = amount,
				Ep2SpecVersion = ep2Version,
				MessageNumber = 1,
				PosEntryMode = PosEntryMode.ContactlessMagsripeEntry,
				TerminalId = terminal.TerminalId,
				TransactionDateTime = DateTimeOffset.Now,
				TransactionReferenceNumber = transactionReferenceNumber,
				TransactionSequenceCounter = terminal.GetNextTransactionSequenceCounter(),
				TransactionTypeExtension = transactionTypeExtension
			};
		}

		/// <summary>
		/// Refers to the earlier transaction through OriginalTransactionReferenceNumber and leaves
		/// TransactionReferenceNumber unset. The entry mode is contactless magstripe for every
		/// version.
		/// </summary>
		public static AuthorisationRequest GetAuthorisationRequestFollowOn(string ep2Version, long acquirerId, Terminal terminal, TransactionTypeExtension transactionTypeExtension, long originalTransactionReferenceNumber, Amount amount)
		{
			int ep2NumericVersion = int.Parse(ep2Version);
			return new AuthorisationRequest
			{
				AcquirerId = acquirerId,
				AmountAuthorised = amount,
				Ep2SpecVersion = ep2Version,
				MessageNumber = 1,
				PartialApprovalFlag = GetPartialApprovalFlag(terminal, transactionTypeExtension, ep2NumericVersion),
				PosEntryMode = PosEntryMode.ContactlessMagsripeEntry,
				TerminalId = terminal.TerminalId,
				TransactionDateTime = DateTimeOffset.Now,
				OriginalTransactionReferenceNumber = originalTransactionReferenceNumber,
				TransactionSequenceCounter = terminal.GetNextTransactionSequenceCounter(),
				TransactionTypeExtension = transactionTypeExtension
			};
		}

		/// <summary>
		/// Runs the full card path with a zero amount and the ChangePinOnline type, then removes
		/// the EMV cryptogram fields and attaches the new PIN block. An offline-approving card
		/// makes GetAuthorisationRequest throw, because AllowsOfflineApproval returns false for
		/// ChangePinOnline.
		/// </summary>
		public static AuthorisationRequest GetAuthorisationRequestChangePinOnline(this PinCard card, string ep2Version, long acquirerId, Terminal terminal, string newPin)
		{
			// The zero amount still takes its currency code and decimal digits from the
			// CurrencyTable entry for numeric code 756.
			Raldatec.Common.AmountLibrary.Resources.Currency currency = CurrencyTable.GetCurrency(756);
			Amount amount = new Amount(0L, (short)currency.ISOThreeDigitNumericCode, (byte)currency.DecimalDigits);
			AuthorisationRequest authorisationRequest = GetAuthorisationRequest(card, ep2Version, acquirerId, terminal, amount, DateTimeOffset.Now, TransactionTypeExtension.ChangePinOnline);
			// These fields may have been filled by the EMV or contactless builders; they are
			// nulled so the request carries no session data. EncipheredPin from the basic builder
			// is left as it was.
			authorisationRequest.ApplicationCryptogram = null;
			authorisationRequest.ApplicationTransactionCounter = null;
			authorisationRequest.ContactlessTerminalCapabilities = null;
			authorisationRequest.CryptogramInformationData = null;
			authorisationRequest.IssuerApplicationData = null;
			authorisationRequest.UnpredictableNumber = null;
			// The new PIN block is derived from the new PIN and the card's PAN; a null result from
			// PinCard.GetPinBlock leaves NewEncipheredPin null.
			authorisationRequest.NewEncipheredPin = GetPinBlock(newPin, card.GetPan());
			return authorisationRequest;
		}

		/// <summary>
		/// Both RequestMessage and ResponseMessage of the conversation are dereferenced, so both
		/// must be present. The reference number comes from the response, not the request, and a
		/// new sequence counter is drawn from the terminal. For TransactionNotCompleted, Aid and
		/// OriginalDataElements are sent as null; for any other reason code they mirror the
		/// original request.
		/// </summary>
		public static ReversalNotification GetReversalNotificationFromAuthorisation(string ep2Version, Terminal terminal, Conversation<AuthorisationRequest, AuthorisationResponse> authorisationConversation, ReversalMessageReasonCode reversalMessageReasonCode)
		{
			return new ReversalNotification
			{
				AcquirerId = authorisationConversation.RequestMessage.AcquirerId,
				Aid = ((reversalMessageReasonCode != ReversalMessageReasonCode.TransactionNotCompleted) ? authorisationConversation.RequestMessage.Aid : null),
				AuthorisationResponseCode = authorisationConversation.ResponseMessage.AuthorisationResponseCode,
				ContactlessKernelId = authorisationConversation.RequestMessage.ContactlessKernelId,
				OriginalDataElements = ((reversalMessageReasonCode != ReversalMessageReasonCode.TransactionNotCompleted) ? new OriginalDataElements
				{
					TerminalId = authorisationConversation.RequestMessage.TerminalId,
					Aid = authorisationConversation.RequestMessage.Aid,
					ContactlessKernelId = authorisationConversation.RequestMessage.ContactlessKernelId,
					TransactionDateTime = authorisationConversation.RequestMessage.TransactionDateTime,
					TransactionReferenceNumber = authorisationConversation.ResponseMessage.TransactionReferenceNumber,
					TransactionTypeExtension = authorisationConversation.RequestMessage.TransactionTypeExtension,
					TransactionSequenceCounter = authorisationConversation.RequestMessage.TransactionSequenceCounter
				} : null),
				ReversalMessageReasonCode = reversalMessageReasonCode,
				TerminalId = authorisationConversation.RequestMessage.TerminalId,
				TransactionDateTime = DateTimeOffset.Now,
				TransactionReferenceNumber = authorisationConversation.ResponseMessage.TransactionReferenceNumber,
				TransactionSequenceCounter = terminal.GetNextTransactionSequenceCounter(),
				Ep2SpecVersion = ep2Version,
				MessageNumber = 1
			};
		}

		/// <summary>
		/// Builds a response locally without any host exchange, copying identifying fields from the
		/// request. isOfflineApproved picks the approved or declined code together with Success or
		/// ApplicationError. TransactionReferenceNumber is left null, and AuthorisationCode falls
		/// back to a fixed literal when the request has none.
		/// </summary>
		public static AuthorisationResponse GetOfflineAuthorisationResponseFromAuthorisationRequest(AuthorisationRequest authorisationRequest, bool isOfflineApproved = true)
		{
			return new AuthorisationResponse
			{
				AcquirerId = authorisationRequest.AcquirerId,
				AmountAuthorised = authorisationRequest.AmountAuthorised,
				AmountOther = authorisationRequest.AmountOther,
				AuthorisationCode = (authorisationRequest.AuthorisationCode ?? "abc123"),
				AuthorisationResponseCode = (isOfflineApproved ? AuthorisationResponseCode_OfflineApproved : AuthorisationResponseCode_OfflineDeclined),
				AuthorisationResult = (isOfflineApproved ? AuthorisationResult.Success : AuthorisationResult.ApplicationError),
				Ep2SpecVersion = authorisationRequest.Ep2SpecVersion,
				MessageNumber = authorisationRequest.MessageNumber,
				PosEntryMode = authorisationRequest.PosEntryMode,
				TerminalId = authorisationRequest.TerminalId,
				TransactionReferenceNumber = null,
				TransactionSequenceCounter = authorisationRequest.TransactionSequenceCounter,
				TransactionTypeExtension = authorisationRequest.TransactionTypeExtension
			};
		}

		/// <summary>
		/// Builds a CancelReservation advice that refers to an earlier conversation. The caller
		/// supplies the sequence counter, so this method does not advance the terminal's counter.
		/// </summary>
		public static AuthorisationRequest GetOnlineAdviceRequest(string ep2Version, Conversation<AuthorisationRequest, AuthorisationResponse> authorisationConversation, Amount amount, int transactionSequenceCounter)
		{
			int ep2NumericVersion = int.Parse(ep2Version);
			// These original data elements are shared by both version branches; the reference
			// number comes from the earlier response and the remaining fields from the earlier
			// request.
			OriginalDataElements originalDataElements = new OriginalDataElements
			{
				Aid = authorisationConversation.RequestMessage.Aid,
				TransactionTypeExtension = authorisationConversation.RequestMessage.TransactionTypeExtension,
				ContactlessKernelId = authorisationConversation.RequestMessage.ContactlessKernelId,
				TerminalId = authorisationConversation.RequestMessage.TerminalId,
				TransactionDateTime = authorisationConversation.RequestMessage.TransactionDateTime,
				TransactionReferenceNumber = authorisationConversation.ResponseMessage.TransactionReferenceNumber,
				TransactionSequenceCounter = authorisationConversation.RequestMessage.TransactionSequenceCounter
			};
			// Example: version "0620" parses to 620 and takes this branch, which copies the
			// earlier card data as well; "0630" and above send only Aid and the original elements.
			if (ep2NumericVersion < 630)
			{
				// The earlier request's PAN, track data, CVC2, expiry date, CVM results and TVR
				// are reused as they were.
				return new AuthorisationRequest
				{
					AcquirerId = authorisationConversation.RequestMessage.AcquirerId,
					AmountAuthorised = amount,
					ApplicationExpirationDate = authorisationConversation.RequestMessage.ApplicationExpirationDate,
					Aid = authorisationConversation.RequestMessage.Aid,
					ApplicationPan = authorisationConversation.RequestMessage.ApplicationPan,
					CardVerificationCode2 = authorisationConversation.RequestMessage.CardVerificationCode2,
					CardholderVerificationMethodResults = authorisationConversation.RequestMessage.CardholderVerificationMethodResults,
					Ep2SpecVersion = ep2Version,
					MessageNumber = 1,
					OriginalDataElements = originalDataElements,
					PosEntryMode = authorisationConversation.RequestMessage.PosEntryMode,
					ServiceCode = authorisationConversation.RequestMessage.ServiceCode,
					TerminalId = authorisationConversation.RequestMessage.TerminalId,
					TerminalVerificationResults = authorisationConversation.RequestMessage.TerminalVerificationResults,
					Track2Data = authorisationConversation.RequestMessage.Track2Data,
					Track2EquivalentData = authorisationConversation.RequestMessage.Track2EquivalentData,
					Track3Data = authorisationConversation.RequestMessage.Track3Data,
					TransactionDateTime = DateTimeOffset.Now,
					TransactionSequenceCounter = transactionSequenceCounter,
					TransactionTypeExtension = TransactionTypeExtension.CancelReservation
				};
			}
			// From version 630 on, the advice carries no card data, entry mode or TVR.
			return new AuthorisationRequest
			{
				AcquirerId = authorisationConversation.RequestMessage.AcquirerId,
				AmountAuthorised = amount,
				Aid = authorisationConversation.RequestMessage.Aid,
				Ep2SpecVersion = ep2Version,
				MessageNumber = 1,
				OriginalDataElements = originalDataElements,
				TerminalId = authorisationConversation.RequestMessage.TerminalId,
				TransactionDateTime = DateTimeOffset.Now,
				TransactionSequenceCounter = transactionSequenceCounter,
				TransactionTypeExtension = TransactionTypeExtension.CancelReservation
			};
		}

		/// <summary>
		/// The card's runtime type picks the builder. Extension data is then added,
		/// transaction-type overrides are applied, and the offline rules are checked last. The
		/// checks are pattern tests run in order, so the first matching branch wins. A null card
		/// fails every test and reaches card.GetType(), which throws a NullReferenceException; any
		/// other unmatched type throws an ArgumentException.
		/// </summary>
		public static AuthorisationRequest GetAuthorisationRequest(this ICard card, string ep2Version, long acquirerId, Terminal terminal, Amount amount, DateTimeOffset transactionDateTime, TransactionTypeExtension transactionTypeExtension, Amount amountOther = null)
		{
			int ep2NumericVersion = int.Parse(ep2Version);
			AuthorisationRequest authorisationRequest;
			// EMV contact is tested before contactless, so a type matching both would be built as
			// a contact card.
			if (card is EmvContactCard emvContactCard)
			{
				authorisationRequest = GetAuthorisationRequestEmvContact(emvContactCard, ep2Version, acquirerId, terminal, amount, transactionDateTime, transactionTypeExtension, amountOther);
			}
			else if (card is EmvContactlessCard emvContactlessCard)
			{
				authorisationRequest = GetAuthorisationRequestContactless(emvContactlessCard, ep2Version, acquirerId, terminal, amount, transactionDateTime, transactionTypeExtension, amountOther);
				// The C2 and C3 tests are separate ifs. If a card matched both, AddC3Data runs
				// last and its kernel id of 3 stays.
				if (emvContactlessCard is EmvContactlessC2Card emvContactlessC2Card)
				{
					emvContactlessC2Card.AddC2Data(authorisationRequest);
				}
				if (emvContactlessCard is EmvContactlessC3Card emvContactlessC3Card)
				{
					emvContactlessC3Card.AddC3Data(authorisationRequest);
				}
			}
			else if (card is MagstripeCard magstripeCard)
			{
				authorisationRequest = GetAuthorisationRequestMagstripe(magstripeCard, ep2Version, acquirerId, terminal, amount, transactionDateTime, transactionTypeExtension, amountOther);
			}
			else if (card is MagstripeContactlessCard contactlessMagstripeCard)
			{
				authorisationRequest = GetAuthorisationRequestContactlessMagstripe(contactlessMagstripeCard, ep2Version, acquirerId, terminal, amount, transactionDateTime, transactionTypeExtension, amountOther);
			}
			else if (card is ManualEntryCard manualEntryCard)
			{
				authorisationRequest = GetAuthorisationRequestManualKeyEntry(manualEntryCard, ep2Version, acquirerId, terminal, amount, transactionDateTime, transactionTypeExtension, amountOther);
			}
			else
			{
				// E-commerce is the last supported type; anything else ends in the
				// ArgumentException.
				if (!(card is ECommerceCard eCommerceCard))
				{
					throw new ArgumentException("Card type '" + card.GetType().FullName + "' is not supported.", "card");
				}
				// This builder receives neither transactionDateTime nor amountOther; it stamps the
				// current time and leaves AmountOther unset.
				authorisationRequest = GetAuthorisationRequestECommerce(eCommerceCard, ep2Version, acquirerId, terminal, amount, transactionTypeExtension);
				// Each test calls the AddECommerceAuthenticationData overload for that scheme
				// type; the tests are independent, so every matching overload writes its fields in
				// this order.
				if (eCommerceCard is ECommerceElvibexSafeKeyCard eCommerceElvibexSafeKeyCard)
				{
					eCommerceElvibexSafeKeyCard.AddECommerceAuthenticationData(authorisationRequest);
				}
				if (eCommerceCard is ECommerceDinersProtectBuyCard eCommerceDinersProtectBuyCard)
				{
					eCommerceDinersProtectBuyCard.AddECommerceAuthenticationData(authorisationRequest);
				}
				if (eCommerceCard is ECommerceMasterCard3DsCard eCommerceMasterCard3DsCard)
				{
					eCommerceMasterCard3DsCard.AddECommerceAuthenticationData(authorisationRequest);
				}
				if (eCommerceCard is ECommerceMasterCardCapCard eCommerceMasterCardCapCard)
				{
					eCommerceMasterCardCapCard.AddECommerceAuthenticationData(authorisationRequest);
				}
				if (eCommerceCard is ECommerceVisa3DsCard eCommerceVisa3DsCard)
				{
					eCommerceVisa3DsCard.AddECommerceAuthenticationData(authorisationRequest);
				}
			}
			// These types must not carry cryptogram or PIN data. They run after the card builder,
			// so they override what it produced, although an EMV card session has already been
			// started by then. The CVM results and TVR are replaced with fixed templates.
			switch (transactionTypeExtension)
			{
			case TransactionTypeExtension.BalanceRequestContactless:
			case TransactionTypeExtension.BalanceRequest:
			case TransactionTypeExtension.PreAuthorisation:
			{
				authorisationRequest.ApplicationCryptogram = null;
				authorisationRequest.ApplicationTransactionCounter = null;
				authorisationRequest.CardholderVerificationMethodResults = CvmResultsTemplates.CvmResultNoCvmUnknown();
				authorisationRequest.ContactlessTerminalCapabilities = null;
				authorisationRequest.CryptogramInformationData = null;
				authorisationRequest.EncipheredPin = null;
				authorisationRequest.IssuerApplicationData = null;
				authorisationRequest.TerminalVerificationResults = TerminalVerificationResults.NoExceptionsOccurred.ToByteArray();
				authorisationRequest.UnpredictableNumber = null;
				break;
			}
			}
			// For offline PIN change, contactless capabilities are removed and TVR is reset, while
			// the cryptogram and PIN fields stay.
			if (transactionTypeExtension == TransactionTypeExtension.OfflinePinChange)
			{
				authorisationRequest.ContactlessTerminalCapabilities = null;
				authorisationRequest.TerminalVerificationResults = TerminalVerificationResults.NoExceptionsOccurred.ToByteArray();
			}
			// Example: version 700 with BalanceConversion resets the CVM results and TVR; version
			// 690 keeps the values from the card.
			if (ep2NumericVersion >= 700 && (transactionTypeExtension == TransactionTypeExtension.BalanceConversion || transactionTypeExtension == TransactionTypeExtension.OfflineAccountFunding))
			{
				authorisationRequest.CardholderVerificationMethodResults = CvmResultsTemplates.CvmResultNoCvmUnknown();
				authorisationRequest.TerminalVerificationResults = TerminalVerificationResults.NoExceptionsOccurred.ToByteArray();
			}
			// A refund requires a card implementing ICanAuthoriseOffline with AuthoriseOffline set
			// to true; `not false` on this bool matches only true.
			if (transactionTypeExtension == TransactionTypeExtension.Refund)
			{
				if (!(card is ICanAuthoriseOffline { AuthoriseOffline: not false }))
				{
					throw new ArgumentException("For transaction type extension '" + TransactionTypeExtension.Refund.ToString() + "' an offline card has to be used.", "card");
				}
				// The TVR reset for refunds applies only from version 630 on; earlier versions
				// keep the card's TVR.
				if (ep2NumericVersion >= 630)
				{
					authorisationRequest.TerminalVerificationResults = TerminalVerificationResults.NoExceptionsOccurred.ToByteArray();
				}
			}
			// Only an offline approval is restricted; an offline decline, or a card that
			// authorises online, passes for every type. The check runs after the request is built,
			// so a throw here comes after the card builder has already run.
			if (card is ICanAuthoriseOffline { AuthoriseOffline: var authoriseOffline, IsOfflineApproved: var isOfflineApproved } && authoriseOffline && isOfflineApproved && !AllowsOfflineApproval(transactionTypeExtension))
			{
				throw new ArgumentException("A transaction of type '" + transactionTypeExtension.ToString() + "' can not be approved offline. Either decine the transaction offline or use an online card.", "card");
			}
			return authorisationRequest;
		}

		/// <summary>
		/// Builds on the basic request and adds the manually entered expiry date, PAN, CVC2 and TVR
		/// from the card.
		/// </summary>
		public static AuthorisationRequest GetAuthorisationRequestManualKeyEntry(this ManualEntryCard manualEntryCard, string ep2Version, long acquirerId, Terminal terminal, Amount amount, DateTimeOffset transactionDateTime, TransactionTypeExtension transactionTypeExtension, Amount amountOther)
		{
			AuthorisationRequest basicAuthorisationRequest = GetBasicAuthorisationRequest(manualEntryCard, ep2Version, acquirerId, terminal, amount, transactionDateTime, transactionTypeExtension, amountOther);
			basicAuthorisationRequest.ApplicationExpirationDate = manualEntryCard.ApplicationExpiryDate;
			// A null or empty PAN leaves ApplicationPan unset; otherwise the digits become
			// Ciphertext through right-padding with "F", and Plaintext keeps the original string.
			if (!string.IsNullOrEmpty(manualEntryCard.Pan))
			{
				basicAuthorisationRequest.ApplicationPan = new EncryptedDataElement<string>
				{
					Ciphertext = Conversion.HexStringToByteArrayRightPadded(manualEntryCard.Pan, "F"),
					Plaintext = manualEntryCard.Pan
				};
			}
			basicAuthorisationRequest.CardVerificationCode2 = manualEntryCard.Cvc2;
			basicAuthorisationRequest.TerminalVerificationResults = manualEntryCard.TerminalVerificationResults;
			return basicAuthorisationRequest;
		}

		/// <summary>
		/// Adds the service code, the TVR and the track data to the basic request.
		/// </summary>
		public static AuthorisationRequest GetAuthorisationRequestMagstripe(this MagstripeCard magstripeCard, string ep2Version, long acquirerId, Terminal terminal, Amount amount, DateTimeOffset transactionDateTime, TransactionTypeExtension transactionTypeExtension, Amount amountOther = null)
		{
			AuthorisationRequest basicAuthorisationRequest = GetBasicAuthorisationRequest(magstripeCard, ep2Version, acquirerId, terminal, amount, transactionDateTime, transactionTypeExtension, amountOther);
			basicAuthorisationRequest.ServiceCode = magstripeCard.ServiceCode;
			basicAuthorisationRequest.TerminalVerificationResults = magstripeCard.TerminalVerificationResults;
			// Each track is attached only when the string is non-empty, so a card with Track2 but
			// no Track3 sends only Track2Data.
			if (!string.IsNullOrEmpty(magstripeCard.Track2))
			{
				basicAuthorisationRequest.Track2Data = new EncryptedDataElement<string>
				{
					Ciphertext = Conversion.HexStringToByteArrayRightPadded(magstripeCard.Track2, "F"),
					Plaintext = magstripeCard.Track2
				};
			}
			if (!string.IsNullOrEmpty(magstripeCard.Track3))
			{
				basicAuthorisationRequest.Track3Data = new EncryptedDataElement<string>
				{
					Ciphertext = Conversion.HexStringToByteArrayRightPadded(magstripeCard.Track3, "F"),
					Plaintext = magstripeCard.Track3
				};
			}
			return basicAuthorisationRequest;
		}

		/// <summary>
		/// Runs the EMV path, including the session start, then adds the terminal's contactless
		/// capabilities and a default kernel id byte of 2. AddC2Data or AddC3Data may overwrite
		/// that id later.
		/// </summary>
		public static AuthorisationRequest GetAuthorisationRequestContactless(this EmvContactlessCard emvContactlessCard, string ep2Version, long acquirerId, Terminal terminal, Amount amount, DateTimeOffset transactionDateTime, TransactionTypeExtension transactionTypeExtension, Amount amountOther = null)
		{
			AuthorisationRequest basicEmvAuthorisationRequest = GetBasicEmvAuthorisationRequest(emvContactlessCard, ep2Version, acquirerId, terminal, amount, transactionDateTime, transactionTypeExtension, amountOther);
			basicEmvAuthorisationRequest.ContactlessTerminalCapabilities = terminal.ContactlessTerminalCapabilities;
			basicEmvAuthorisationRequest.ContactlessKernelId = new byte[1] { 2 };
			return basicEmvAuthorisationRequest;
		}

		/// <summary>
		/// Adds the C2 third-party data and sets the kernel id byte to 2 again.
		/// </summary>
		public static void AddC2Data(this EmvContactlessC2Card emvCtlessC2Card, AuthorisationRequest authorisationRequest)
		{
			authorisationRequest.ContactlessThirdPartyData = emvCtlessC2Card.ContactlessThirdPartyData;
			authorisationRequest.ContactlessKernelId = new byte[1] { 2 };
		}

		/// <summary>
		/// Adds the C3-specific fields and replaces the kernel id byte with 3.
		/// </summary>
		public static void AddC3Data(this EmvContactlessC3Card emvCtlessC3Card, AuthorisationRequest authorisationRequest)
		{
			authorisationRequest.ContactlessCustomerExclusiveData = emvCtlessC3Card.ContactlessCustomerExclusiveData;
			authorisationRequest.ContactlessFormFactorIndicator = emvCtlessC3Card.ContactlessFormFactorIndicator;
			authorisationRequest.ContactlessKernelId = new byte[1] { 3 };
		}

		/// <summary>
		/// Same steps as the magstripe builder, except that no Track3 is attached.
		/// </summary>
		public static AuthorisationRequest GetAuthorisationRequestContactlessMagstripe(this MagstripeContactlessCard contactlessMagstripeCard, string ep2Version, long acquirerId, Terminal terminal, Amount amount, DateTimeOffset transactionDateTime, TransactionTypeExtension transactionTypeExtension, Amount amountOther = null)
		{
			AuthorisationRequest basicAuthorisationRequest = GetBasicAuthorisationRequest(contactlessMagstripeCard, ep2Version, acquirerId, terminal, amount, transactionDateTime, transactionTypeExtension, amountOther);
			basicAuthorisationRequest.ServiceCode = contactlessMagstripeCard.ServiceCode;
			basicAuthorisationRequest.TerminalVerificationResults = contactlessMagstripeCard.TerminalVerificationResults;
			if (!string.IsNullOrEmpty(contactlessMagstripeCard.Track2))
			{
				basicAuthorisationRequest.Track2Data = new EncryptedDataElement<string>
				{
					Ciphertext = Conversion.HexStringToByteArrayRightPadded(contactlessMagstripeCard.Track2, "F"),
					Plaintext = contactlessMagstripeCard.Track2
				};
			}
			return basicAuthorisationRequest;
		}

		/// <summary>
		/// Contact EMV adds only the service code to the EMV request; no contactless capabilities
		/// or kernel id are set.
		/// </summary>
		public static AuthorisationRequest GetAuthorisationRequestEmvContact(this EmvContactCard emvContactCard, string ep2Version, long acquirerId, Terminal terminal, Amount amount, DateTimeOffset transactionDateTime, TransactionTypeExtension transactionTypeExtension, Amount amountOther = null)
		{
			AuthorisationRequest basicEmvAuthorisationRequest = GetBasicEmvAuthorisationRequest(emvContactCard, ep2Version, acquirerId, terminal, amount, transactionDateTime, transactionTypeExtension, amountOther);
			basicEmvAuthorisationRequest.ServiceCode = emvContactCard.ServiceCode;
			return basicEmvAuthorisationRequest;
		}

		/// <summary>
		/// Builds the request directly instead of through GetBasicAuthorisationRequest, so it sets
		/// no EncipheredPin, PartialApprovalFlag or AmountOther. The PAN is wrapped whenever it is
		/// non-null, including an empty string, while the manual entry builder skips empty PANs.
		/// </summary>
		public static AuthorisationRequest GetAuthorisationRequestECommerce(this ECommerceCard eCommerceCard, string ep2Version, long acquirerId, Terminal terminal, Amount amount, TransactionTypeExtension transactionTypeExtension)
		{
			return new AuthorisationRequest
			{
				AcquirerId = acquirerId,
				AmountAuthorised = amount,
				ApplicationExpirationDate = eCommerceCard.ApplicationExpiryDate,
				Aid = eCommerceCard.Aid,
				ApplicationPan = ((eCommerceCard.Pan == null) ? null : new EncryptedDataElement<string>
				{
					Ciphertext = Conversion.HexStringToByteArrayRightPadded(eCommerceCard.Pan, "F"),
					Plaintext = eCommerceCard.Pan
				}),
				CardVerificationCode2 = eCommerceCard.Cvc2,
				CardholderVerificationMethodResults = eCommerceCard.CvmResults,
				Ep2SpecVersion = ep2Version,
				MessageNumber = 1,
				PosEntryMode = eCommerceCard.PosEntryMode,
				TerminalId = terminal.TerminalId,
				TransactionDateTime = DateTimeOffset.Now,
				TransactionSequenceCounter = terminal.GetNextTransactionSequenceCounter(),
				TransactionTypeExtension = transactionTypeExtension,
				Wallet = eCommerceCard.Wallet,
				AutomatedAddressVerification = eCommerceCard.AutomatedAddressVerification
			};
		}

		/// <summary>
		/// Each scheme overload copies only its own verification fields onto an already built
		/// request; this one copies the verification value and XID.
		/// </summary>
		public static void AddECommerceAuthenticationData(this ECommerceElvibexSafeKeyCard eCommerceCard, AuthorisationRequest authorisationRequest)
		{
			authorisationRequest.AmericanExpressVerificationValue = eCommerceCard.AmericanExpressVerificationValue;
			authorisationRequest.XID = eCommerceCard.Xid;
		}

		/// <summary>
		/// Copies the verification value, the ECI and the XID.
		/// </summary>
		public static void AddECommerceAuthenticationData(this ECommerceDinersProtectBuyCard eCommerceCard, AuthorisationRequest authorisationRequest)
		{
			authorisationRequest.CardholderAuthenticationVerificationValue = eCommerceCard.CardholderAuthenticationVerificationValue;
			authorisationRequest.ElectronicCommerceIndicator = eCommerceCard.ElectronicCommerceIndicator;
			authorisationRequest.XID = eCommerceCard.Xid;
		}

		/// <summary>
		/// Copies the ECI and the card's Ucaf into UniversalCardholderAuthenticationField.
		/// </summary>
		public static void AddECommerceAuthenticationData(this ECommerceMasterCard3DsCard eCommerceCard, AuthorisationRequest authorisationRequest)
		{
			authorisationRequest.ElectronicCommerceIndicator = eCommerceCard.ElectronicCommerceIndicator;
			authorisationRequest.UniversalCardholderAuthenticationField = eCommerceCard.Ucaf;
		}

		/// <summary>
		/// The separate card number is encoded like a PAN and set only when non-empty; the
		/// challenge and one-time password are copied either way.
		/// </summary>
		public static void AddECommerceAuthenticationData(this ECommerceMasterCardCapCard eCommerceCard, AuthorisationRequest authorisationRequest)
		{
			if (!string.IsNullOrEmpty(eCommerceCard.ECommerceCardNumber))
			{
				authorisationRequest.ECommerceCardNumber = new EncryptedDataElement<string>
				{
					Ciphertext = Conversion.HexStringToByteArrayRightPadded(eCommerceCard.ECommerceCardNumber, "F"),
					Plaintext = eCommerceCard.ECommerceCardNumber
				};
			}
			authorisationRequest.ECommerceChallenge = eCommerceCard.ECommerceChallenge;
			authorisationRequest.ECommerceOneTimePassword = eCommerceCard.ECommerceOneTimePassword;
		}

		/// <summary>
		/// Copies the ECI, the authentication attempt, the verification value and the XID.
		/// </summary>
		public static void AddECommerceAuthenticationData(this ECommerceVisa3DsCard eCommerceCard, AuthorisationRequest authorisationRequest)
		{
			authorisationRequest.ElectronicCommerceIndicator = eCommerceCard.ElectronicCommerceIndicator;
			authorisationRequest.CardholderAuthenticationAttempt = eCommerceCard.CardholderAuthenticationAttempt;
			authorisationRequest.CardholderAuthenticationVerificationValue = eCommerceCard.CardholderAuthenticationVerificationValue;
			authorisationRequest.XID = eCommerceCard.Xid;
		}

		/// <summary>
		/// Same as the EMV builder plus the terminal's contactless capabilities. AmountOther is
		/// always null here, and no kernel id is set.
		/// </summary>
		private static AuthorisationRequest GetBasicEmvContactlessAuthorisationRequest(EmvCardBase emvCard, string ep2Version, long acquirerId, Terminal terminal, Amount amount, DateTimeOffset transactionDateTime, TransactionTypeExtension transactionTypeExtension)
		{
			AuthorisationRequest basicEmvAuthorisationRequest = GetBasicEmvAuthorisationRequest(emvCard, ep2Version, acquirerId, terminal, amount, transactionDateTime, transactionTypeExtension);
			basicEmvAuthorisationRequest.ContactlessTerminalCapabilities = terminal.ContactlessTerminalCapabilities;
			return basicEmvAuthorisationRequest;
		}

		/// <summary>
		/// Starts an EMV session on the card and copies its output into the request.
		/// StartTransaction must run before CurrentEmvSession is read, so that Ac1, the CID and the
		/// IAD belong to this transaction. AmountAuthorised is dereferenced, so amount must not be
		/// null.
		/// </summary>
		private static AuthorisationRequest GetBasicEmvAuthorisationRequest(EmvCardBase emvCard, string ep2Version, long acquirerId, Terminal terminal, Amount amount, DateTimeOffset transactionDateTime, TransactionTypeExtension transactionTypeExtension, Amount amountOther = null)
		{
			AuthorisationRequest basicAuthorisationRequest = GetBasicAuthorisationRequest(emvCard, ep2Version, acquirerId, terminal, amount, transactionDateTime, transactionTypeExtension, amountOther);
			// The session input is taken from the request just built, so the card and the request
			// see the same amount, currency, date and type. The country code comes from the
			// terminal configuration, and AmountOther may be null.
			CpaTerminalDataElementsForACGeneration terminalDataToStartSession = emvCard.GetTerminalDataToStartSession(basicAuthorisationRequest.AmountAuthorised.Value, basicAuthorisationRequest.AmountOther?.Value, basicAuthorisationRequest.AmountAuthorised.CurrencyCode, terminal.TerminalConfigData.TerminalCountryCode, basicAuthorisationRequest.TransactionDateTime, basicAuthorisationRequest.TransactionTypeExtension);
			// An offline-capable card asks for TC when IsOfflineApproved is true and AAC when it
			// is false. Every other card, including one with AuthoriseOffline false, asks for
			// ARQC.
			if (emvCard is ICanAuthoriseOffline { AuthoriseOffline: not false } iCanAuthoriseOffline)
			{
				emvCard.StartTransaction(terminalDataToStartSession, (!iCanAuthoriseOffline.IsOfflineApproved) ? CryptogramInformationData.Aac : CryptogramInformationData.Tc);
			}
			else
			{
				emvCard.StartTransaction(terminalDataToStartSession, CryptogramInformationData.Arqc);
			}
			// Ac1 is read from the session that StartTransaction has just set up.
			basicAuthorisationRequest.ApplicationCryptogram = emvCard.CurrentEmvSession.Ac1;
			basicAuthorisationRequest.ApplicationEffectiveDate = emvCard.ApplicationEffectiveDate;
			basicAuthorisationRequest.ApplicationInterchangeProfile = emvCard.ApplicationInterchangeProfile.ToByteArray();
			basicAuthorisationRequest.ApplicationPanSequenceNumber = emvCard.PanSequenceNumber;
			basicAuthorisationRequest.ApplicationTransactionCounter = emvCard.GetAtc();
			// The session's CryptogramInformationData enum is cast to the single byte the request
			// carries.
			basicAuthorisationRequest.CryptogramInformationData = new byte[1] { (byte)emvCard.CurrentEmvSession.CryptogramInformationData };
			basicAuthorisationRequest.IssuerApplicationData = emvCard.CurrentEmvSession.IssuerApplicationData;
			basicAuthorisationRequest.TerminalVerificationResults = emvCard.TerminalVerificationResults.ToByteArray();
			// Track 2 equivalent data is always wrapped here, with no empty check, unlike the
			// magstripe builders.
			basicAuthorisationRequest.Track2EquivalentData = new EncryptedDataElement<string>
			{
				Ciphertext = Conversion.HexStringToByteArrayRightPadded(emvCard.Track2EquivalentData, "F"),
				Plaintext = emvCard.Track2EquivalentData
			};
			basicAuthorisationRequest.UnpredictableNumber = emvCard.UnpredictableNumber;
			return basicAuthorisationRequest;
		}

		/// <summary>
		/// Shared base for all card builders except e-commerce. It uses the given
		/// transactionDateTime unchanged and draws one sequence counter from the terminal. The PIN
		/// block is present only for PinCard instances.
		/// </summary>
		private static AuthorisationRequest GetBasicAuthorisationRequest(ICard card, string ep2Version, long acquirerId, Terminal terminal, Amount amount, DateTimeOffset transactionDateTime, TransactionTypeExtension transactionTypeExtension, Amount amountOther = null)
		{
			return new AuthorisationRequest
			{
				AcquirerId = acquirerId,
				Aid = card.Aid,
				AmountAuthorised = amount,
				AmountOther = amountOther,
				CardholderVerificationMethodResults = card.CvmResults,
				EncipheredPin = GetPinBlock(card as PinCard),
				Ep2SpecVersion = ep2Version,
				MessageNumber = 1,
				PartialApprovalFlag = GetPartialApprovalFlag(terminal, transactionTypeExtension, int.Parse(ep2Version)),
				PosEntryMode = card.PosEntryMode,
				TerminalId = terminal.TerminalId,
				TransactionDateTime = transactionDateTime,
				TransactionSequenceCounter = terminal.GetNextTransactionSequenceCounter(),
				TransactionTypeExtension = transactionTypeExtension
			};
		}

		/// <summary>
		/// From version 630 on, only the four listed types get a flag and every other type returns
		/// null; below 630 any type goes on to the terminal setting. Example: version 630 with
		/// Refund gives null. Version 620 with Refund gives true when the terminal flag is 1, false
		/// for any other value, and null when the terminal has none.
		/// </summary>
		private static bool? GetPartialApprovalFlag(Terminal terminal, TransactionTypeExtension transactionTypeExtension, int ep2VersionNumeric)
		{
			if (ep2VersionNumeric >= 630)
			{
				switch (transactionTypeExtension)
				{
				case TransactionTypeExtension.GenericPurchase:
				case TransactionTypeExtension.GenericAuthorisation:
				case TransactionTypeExtension.Pin:
				case TransactionTypeExtension.Prestige:
					break;
				default:
					return null;
				}
			}
			if (!terminal.PartialApprovalFlag.HasValue)
			{
				return null;
			}
			return terminal.PartialApprovalFlag == 1;
		}

		/// <summary>
		/// The `as` cast in the caller passes null for non-PIN cards, and the null-conditional call
		/// turns that into a null block. The same array is placed in both Ciphertext and Plaintext.
		/// </summary>
		private static EncryptedDataElement<byte[]> GetPinBlock(PinCard pinCard)
		{
			byte[] pinBlock = pinCard?.GetPinBlock();
			if (pinBlock == null)
			{
				return null;
			}
			return new EncryptedDataElement<byte[]>
			{
				Ciphertext = pinBlock,
				Plaintext = pinBlock
			};
		}

		/// <summary>
		/// Builds the block from an explicit PIN and PAN through the static PinCard.GetPinBlock
		/// instead of from a card's stored PIN; a null block gives a null element.
		/// </summary>
		private static EncryptedDataElement<byte[]> GetPinBlock(string pin, string pan)
		{
			byte[] pinBlock = PinCard.GetPinBlock(pin, pan);
			if (pinBlock == null)
			{
				return null;
			}
			return new EncryptedDataElement<byte[]>
			{
				Ciphertext = pinBlock,
				Plaintext = pinBlock
			};
		}

		/// <summary>
		/// A deny list: the fourteen listed types return false and any other value returns true, so
		/// Refund and any enum member not named here may be approved offline.
		/// </summary>
		private static bool AllowsOfflineApproval(TransactionTypeExtension transactionTypeExtension)
		{
			return transactionTypeExtension != TransactionTypeExtension.BalanceRequestContactless && transactionTypeExtension != TransactionTypeExtension.OfflinePinChange && transactionTypeExtension != TransactionTypeExtension.ChangePinOnline && transactionTypeExtension != TransactionTypeExtension.PreAuthorisation && transactionTypeExtension != TransactionTypeExtension.BalanceRequest && transactionTypeExtension != TransactionTypeExtension.BalanceConversion && transactionTypeExtension != TransactionTypeExtension.OfflineAccountFunding && transactionTypeExtension != TransactionTypeExtension.TransactionToken && transactionTypeExtension != TransactionTypeExtension.Redeem && transactionTypeExtension != TransactionTypeExtension.ChargeBackBalancing && transactionTypeExtension != TransactionTypeExtension.ParkingBalancing && transactionTypeExtension != TransactionTypeExtension.BalanceRequestManualInput && transactionTypeExtension != TransactionTypeExtension.Pin && transactionTypeExtension != TransactionTypeExtension.AftReversal;
		}
	}
}
