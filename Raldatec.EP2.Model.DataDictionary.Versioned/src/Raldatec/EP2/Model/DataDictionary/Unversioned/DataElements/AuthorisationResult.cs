using System.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements
{
    /// <summary>
    /// Coded responses from the Authorisation
    /// </summary>
    public enum AuthorisationResult : short
    {
        /// <summary>
        /// Approved
        /// </summary>
        Approved = 0,

        /// <summary>
        /// Approved: same data as previous request, but different transaction sequence counter.
        /// A duplicate financial operation may have taken place.
        /// </summary>
        Approved_DuplicateOperation = 1,

        /// <summary>
        /// Approved: EMV transaction data supplied without fitting cryptogram.
        /// </summary>
        Approved_NoLiabilityShift = 2,

        /// <summary>
        /// Approved: using AVS, address data were correct, but postal code data were incorrect.
        /// </summary>
        Approved_AddressCorrectPostalCodeIncorrect = 3,

        /// <summary>
        /// Approved: using AVS, address data and postal code data were incorrect.
        /// </summary>
        Approved_AddressIncorrectPostalCodeIncorrect = 4,

        /// <summary>
        /// Approved: using AVS, verification failed due to temporarily unavailable service, try again later.
        /// </summary>
        Approved_RetryTemporaryUnavailable = 5,

        /// <summary>
        /// Approved: using AVS, verification failed due to service not allowed or acquirer certification not completed
        /// </summary>
        Approved_ServiceNotAllowedAcquirerNotCertified = 6,

        /// <summary>
        /// Approved: using AVS, verification failed due to AVS not supported by Issuer
        /// </summary>
        Approved_AutoAddrVerificationNotSupportedByIssuer = 7,

        /// <summary>
        /// Approved: using AVS, address data were correct, postal code data was correct.
        /// </summary>
        Approved_AddressCorrectPostalCodeCorrect = 8,

        /// <summary>
        /// Approved: using AVS, postal code data was correct, address data were incorrect or not in request.
        /// </summary>
        Approved_PostalCodeCorrectAddressIncorrectOrNotInRequest = 9,

        /// <summary>
        /// Approved: the original reservation data have been included in the authorisation response. At least the
        /// (most up to date) reservation timeout date is returned.
        /// </summary>
        Approved_OriginalReservationDataIncluded = 10,

        /// <summary>
        /// Approved: 'petrol partial approval'. Transaction is approved only for part of requested amount.
        /// Transaction has to be continued with a new authorisation with completely new and unique payment data
        /// or to be cancelled by a reversal.
        /// </summary>
        Approved_PetrolPartialApproval = 11,

        /// <summary>
        /// Approved: PIN has been successfully changed for debit card
        /// </summary>
        Approved_PinChanged = 12,

        /// <summary>
        /// Approved: the transaction is approved for an amount smaller than the requested amount.
        /// </summary>
        Approved_PartialApproval = 13,

        /// <summary>
        /// Approved: combination of Partial Approval and Auth/Wlt Response Code 122 restriction declined. Transaction is approved only for part
        /// of requested amount.
        /// The remaining amount can be paid with a different payment.
        /// The gross amount should be displayed at cash register and only AmountAuthorized should be regarded as valid amount approved
        /// (but not yet booked).
        /// Remaining amount as part of the AmountAuthorized can not be split any further, as transaction is restricted by AAC Response Codes.
        /// </summary>
        Approved_ParialAndRestrictedApproval = 14,

        /// <summary>
        /// Approved: open amount returned, presentation of card is required to confirm amount for financial
        /// transactions.
        /// </summary>
        Approved_ConfirmAmount = 15,

        /// <summary>
        /// Approved: card verified ok, cardholder id required.
        /// </summary>
        Approved_CardholderIdRequired = 16,

        /// <summary>
        /// Approved: EMV offline approval, amount approved is eligible for installment payment.
        /// </summary>
        Approved_Installment = 17,

        /// <summary>
        /// Approved: EMV offline approval, amount approved is eligible for installment payment 
        /// and was approved for an amount smaller than the requested amount.
        /// </summary>
        Approved_InstallmentAndPartialApproval = 18,

        /// <summary>
        /// Approved: Deferred transaction was successful
        /// </summary>
        Approved_DeferredTransaction = 19,

        /// <summary>
        /// Declined. The resend flag must be read to decide if the POS should try again.
        /// </summary>
        Declined_Generic = 100,

        /// <summary>
        /// Declined: input data error or POS message error.
        /// </summary>
        Declined_CardError = 101,

        /// <summary>
        /// Declined: expired, invalid card.
        /// </summary>
        Declined_CardExpired = 102,

        /// <summary>
        /// Declined: lost or stolen card, or query does not match card.
        /// </summary>
        Declined_CardUnknown = 103,

        /// <summary>
        /// Declined: message seems to be sent twice.
        /// </summary>
        Declined_DuplicateTransaction = 104,

        /// <summary>
        /// Declined: account/line of credit error.
        /// </summary>
        Declined_FundsTooLow = 105,

        /// <summary>
        /// Declined: Authorisation amount invalid. This is valid for check payment guarantee limit.
        /// </summary>
        Declined_AmountInvalid = 106,

        /// <summary>
        /// Declined: format error, mandatory field not present, transaction not permitted for this card.
        /// </summary>
        Declined_TransactionInvalid = 107,

        /// <summary>
        /// Declined: code keyed is not correct.
        /// </summary>
        Declined_PinIncorrect = 108,

        /// <summary>
        /// Declined: card issuer should be contacted.
        /// </summary>
        Declined_SystemError = 109,

        /// <summary>
        /// Declined: high frequency transactions.
        /// </summary>
        Declined_TransactionRepetition = 110,

        /// <summary>
        /// Declined: issuer temporarily not available.
        /// </summary>
        Declined_TryLater = 111,

        /// <summary>
        /// Declined: amount above the maximum allowed.
        /// </summary>
        Declined_WithdrawalAmountExceed = 112,

        /// <summary>
        /// Declined: number of transactions for card exceeded.
        /// </summary>
        Declined_WithdrawalFrequencyExceeded = 113,

        /// <summary>
        /// Declined: maximum PIN retry has been exceeded.
        /// </summary>
        Declined_PinTriesExceeded = 114,

        /// <summary>
        /// Declined: card is locked.
        /// </summary>
        Declined_CardBlocked = 115,

        /// <summary>
        /// Declined: invalid transaction without PIN.
        /// </summary>
        Declined_PinMandatory = 116,

        /// <summary>
        /// Declined: maximum amount of cash-back exceeded.
        /// </summary>
        Declined_CashbackAmountExceeded = 117,

        /// <summary>
        /// Declined: an invalid transaction because cash-back not allowed.
        /// </summary>
        Declined_CashbackNotAllowed = 118,

        /// <summary>
        /// Declined: card issued by Debit1 interface is not eligible for EMV usage.
        /// </summary>
        Declined_TryAnotherInterface = 119,

        /// <summary>
        /// Declined: service for this merchant is not allowed.
        /// </summary>
        Declined_InvalidMerchant = 120,

        /// <summary>
        /// Declined: code keyed incorrect with 2nd card tap, no more contactless tries but transaction flow allowed with contact chip.
        /// </summary>
        Declined_PinIncorrectWith2ndTap = 121,

        /// <summary>
        /// Declined: 'restriction response', service not allowed or transaction type not supported for this card 
        /// e.g. domestic/foreign not authorised for this card, service or merchant type blocked for this card.
        /// </summary>
        Declined_RestrictionDeclined = 122,

        /// <summary>
        /// Declined: issuer does not accept the currency proposed, but there is still the possibility of having the
        /// transaction refused due to no sufficient funds or card blocked.
        /// </summary>
        Declined_WrongCurrency = 123,

        /// <summary>
        /// Declined: autoreversal transaction was sent within the reversal timeout for the same transaction, i.e ATM transaction timeout.
        /// </summary>
        Declined_AutoreversalPending = 124,

        /// <summary>
        /// Declined: transaction not supported or service not enabled for terminal. 
        /// </summary>
        Declined_NotSupported = 125,

        /// <summary>
        /// Declined: Repeat with signature authentication
        /// </summary>
        Declined_SignatureMandatory = 126,

        /// <summary>
        /// Declined: card is blacklisted.
        /// </summary>
        Declined_CardBlacklisted = 127,

        /// <summary>
        /// Declined: Transaction considered high risk. Mobile phone not bounded or connected to the system, should contact
        /// card issuer for further instructions.
        /// </summary>
        Declined_StrongAuthenticationRequired = 128,

        /// <summary>
        /// Declined: transaction was declined because AVS / SSL (ASRPD) path is not supported by the Acquirer.
        /// Processing should be continued with an alternative payment method.
        /// </summary>
        Declined_AsrpdNotSupported = 129,

        /// <summary>
        /// Declined: transaction considered high risk and ProtectBuy authentication data is returned back in Auth Response
        /// indicating onnceable recurring Sale or Reservation operation.
        /// If the consecutive onceable or recurring transaction within the 5 minute timeframe comes from different terminal
        /// or from a different sales channel then transaction will be declined due to novel collusion suspicious 
        /// (issuer initiated 181 final decline within 5 minute window). 
        /// Attendant should acknowledge on merchant terminal that the transaction was declined.
        /// Cardholders must retry the transaction within 5 minutes.
        /// ProtectBuy authentication resent if the data available and has not yet expired.
        /// </summary>
        Declined_StrongAuthenticationRequiredSecondTap = 130,

        /// <summary>
        /// Declined. IDF 171 is filled in the FE request.
        /// Card number field is filled with a wrong card number value.
        /// </summary>
        Declined_WrongCardNumber = 160,

        /// <summary>
        /// Declined. IDF 171 is filled in the FE request.
        /// Card number field is filled with a wrong Expiration date value
        /// </summary>
        Declined_WrongCardExpiryDate = 161,

        /// <summary>
        /// Declined. IDF 171 is filled in the FE
        /// request. Verification of the data failed, transaction is declined
        /// </summary>
        Declined_AuthenticationFailed = 162,

        /// <summary>
        /// Reserved.
        /// </summary>
        Declined_ReservedForDatatrans1 = 163,

        /// <summary>
        /// Reserved.
        /// </summary>
        Declined_ReservedForDatatrans2 = 164,

        /// <summary>
        /// Declined: using AVS, address data were correct, but postal code data were incorrect.
        /// </summary>
        Declined_AddressCorrectPostalCodeIncorrect = 165,

        /// <summary>
        /// Declined: using AVS, address data and postal code data were incorrect.
        /// </summary>
        Declined_AddressIncorrectPostalCodeIncorrect = 166,

        /// <summary>
        /// Declined: using AVS, verification failed due to temporarily unavailable service, try again later.
        /// </summary>
        Declined_RetryTemporaryUnavailable = 167,

        /// <summary>
        /// Declined: using AVS, verification failed due to service not allowed or acquirer certification not completed
        /// </summary>
        Declined_ServiceNotAllowedAcquirerNotCertified = 168,

        /// <summary>
        /// Declined: using AVS, verification failed due to AVS not supported by Issuer
        /// </summary>
        Declined_AutoAddrVerificationNotSupportedByIssuer = 169,

        /// <summary>
        /// Declined: using AVS, address data were correct, postal code data was correct.
        /// </summary>
        Declined_AddressCorrectPostalCodeCorrect = 170,

        /// <summary>
        /// Declined: using AVS, postal code data was correct, address data were incorrect or not in request.
        /// </summary>
        Declined_PostalCodeCorrectAddressIncorrectOrNotInRequest = 171,

        /// <summary>
        /// Referral: the transaction cannot be accepted by the station. Card issuer has to be contacted via means of
        /// telephone or fax. Attendant must not try additional transactions and should terminate the clients' session
        /// accordingly.
        /// </summary>
        Referral_Generic = 200,

        /// <summary>
        /// Referral: transaction was declined but in reversal had wrong authorisation code.
        /// </summary>
        Referral_Declined_WrongAuthorisationCode = 201,

        /// <summary>
        /// Referral: transaction was declined but in reversal had wrong amount authorised.
        /// </summary>
        Referral_Declined_WrongAmountAuthorised = 202,

        /// <summary>
        /// Referral: transaction was declined for other reasons, i.e. issuer switch is unavailable.
        /// </summary>
        Referral_Declined_OtherReasons = 203,

        /// <summary>
        /// Capture card: the transaction cannot be accepted; card issuer has to be contacted by telephone or fax. Attendant
        /// carries out the capture card procedure. Client has to be informed.
        /// </summary>
        CaptureCard_Generic = 300,

        /// <summary>
        /// Capture card: system malfunction, card blocked or invalid (such as closed account). Client has to be informed.
        /// </summary>
        CaptureCard_InformationToTheClient = 301,

        /// <summary>
        /// Capture card: the transaction is not possible due to the status of the card (captured card or card on restriction list).
        /// </summary>
        CaptureCard_OrderToTheClient = 302,

        /// <summary>
        /// Capture card: terminal timeout when removing card from terminal.
        /// </summary>
        CaptureCard_TimeoutRemovingCardFromTerminal = 303,

        /// <summary>
        /// Petrol items declined: The intended product does not match the card's product restrictions.
        /// </summary>
        Declined_ProductsNotAllowed = 400,

        /// <summary>
        /// Petrol items declined: Driver entered an incorrect mileage.
        /// </summary>
        Declined_IncorrectMileage = 401,

        /// <summary>
        /// Petrol items declined: Driver entered an incorrect vehicle ID.
        /// </summary>
        Declined_IncorrectCarNumber = 402,

        /// <summary>
        /// Petrol items declined: Driver entered an incorrect driver code.
        /// </summary>
        Declined_IncorrectDriverCode = 403,

        /// <summary>
        /// Petrol items declined: Driver entered an incorrect Fleet ID.
        /// </summary>
        Declined_IncorrectFleetId = 404,

        /// <summary>
        /// Petrol items declined: Driver entered an incorrect Additional Info.
        /// </summary>
        Declined_IncorrectAdditionalInfo = 405,

        /// <summary>
        /// Petrol items declined: Driver entered an incorrect Employee number.
        /// </summary>
        Declined_IncorrectEmployeeNo = 406,

        /// <summary>
        /// Petrol items declined: Driver entered an incorrect Cost center.
        /// </summary>
        Declined_IncorrectCostCenter = 407,

        /// <summary>
        /// Petrol items declined: Driver entered an incorrect Project no.
        /// </summary>
        Declined_IncorrectProjectNo = 408,

        /// <summary>
        /// Petrol items declined: Driver entered an incorrect License plate.
        /// </summary>
        Declined_IncorrectLicensePlate = 409,

        /// <summary>
        /// Petrol items declined: Driver entered an incorrect Reference.
        /// </summary>
        Declined_IncorrectReference = 410,

        // Members the callers use that no source gives a code for: they take free codes.
        Approved_DccPartialApproval = 20,
        Declined_PosControlNotSupported = 131,
        Declined_OriginalReservationDataIncluded = 132,
        Declined_ReservationNotCompleterInTime = 133,
        Declined_NotSupportedForTransactionType = 134,
        CaptureCard_RecurringFailure = 304,

        // Members the client (002) uses that no source gives a code for: they take free codes.
        ApplicationError = 135,

        // Used by the client for an offline approval: the same code as Approved.
        Success = Approved
    }
}
