using Raldatec.EP2.Model.DataDictionary.Unversioned.Helpers.TransactionTypeMapping;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements
{
    /// <summary>
    /// Extra Transaction Type assignment for display on slip if not given by the transaction type.
    /// If TransactionTypeTransmission is True then this element is sent from the terminal to the system; if False the
    /// value will be sent from the system to the terminal.
    /// 
    /// Being in the Masterdata sending system->terminal sends how the operation should be displayed and send Reservation
    /// numbers, Subsystem Transmission, Authorization Date, Merchant Reservation number
    /// </summary>
    public enum TransactionTypeExtension : short
    {
        /// <summary>
        /// The first attribute argument is the transaction type's bit in a mask; the optional
        /// second maps it to a merchant transaction type.
        /// </summary>
        [TransactionTypeExtension(0x0000000080, MerchantTransactionType.Sale)]
        Purchase = 00,

        /// <summary>
        /// Former 'PreAuthorisation'.
        /// </summary>
        [TransactionTypeExtension(0x0000000040, MerchantTransactionType.Sale)]
        FORMER_PurchaseReservation = 01,

        [TransactionTypeExtension(0x0000000010, MerchantTransactionType.CashAdvance)]
        CashAdvance = 03,

        [TransactionTypeExtension(0x0000000008, MerchantTransactionType.Refund)]
        Credit = 04,

        /// <summary>
        /// No merchant transaction type is given for this member.
        /// </summary>
        [TransactionTypeExtension(0x0000000004)]
        PurchasePhoneAuthorised = 05,

        [TransactionTypeExtension(0x0000000002)]
        PurchaseForcedAcceptance = 06,

        [TransactionTypeExtension(0x0000000001)]
        PurchasePhoneOrdered = 07,

        [TransactionTypeExtension(0x0000008000)]
        AuthorisationPurchase = 08,

        [TransactionTypeExtension(0x0000004000)]
        PurchaseMailOrdered = 09,

        [TransactionTypeExtension(0x0000000200)]
        Recurring = 10,

        [TransactionTypeExtension(0x0000000100, MerchantTransactionType.SaleWithCashback)]
        PurchaseWithCashback = 11,

        [TransactionTypeExtension(0x0000400000, MerchantTransactionType.Refund)]
        Load = 12,

        [TransactionTypeExtension(0x0001000000)]
        PurchasePreAuthorisation = 13,

        /// <summary>
        /// Former 'ReservationOnlyPurchase'
        /// </summary>
        [TransactionTypeExtension(0x0000000040)]
        PurchaseReservation = 14,

        /// <summary>
        /// Masks above 32 bits need a 64-bit attribute parameter.
        /// </summary>
        [TransactionTypeExtension(0x0000008000000000)]
        PartialPurchase = 15,

        [TransactionTypeExtension(0x0000000000100000)]
        Giro = 20,

        [TransactionTypeExtension(0x0000000000080000, MerchantTransactionType.Refund)]
        Deposit = 21,

        [TransactionTypeExtension(0x0000000000040000)]
        CombinedTransaction = 22,

        /// <summary>
        /// Online advice. This is only an informative transaction and the acquirer and issuer misses the
        /// authorization timeframe. Not defined transaction according to EP2 V 3.1.
        /// </summary>
        [TransactionTypeExtension(0x0000000040000000)]
        OnlineAdvice = 23,

        /// <summary>
        /// Reversal has its own mask bit but no merchant transaction type.
        /// </summary>
        [TransactionTypeExtension(0x0000000000002000)]
        Reversal = 30,

        /// <summary>
        /// Shares its mask with CancelReservationBefore0620Tnl256, so a mask lookup cannot tell the
        /// two apart.
        /// </summary>
        [TransactionTypeExtension(0x0000000010000000, MerchantTransactionType.Reservation)]
        CancelReservation = 31,

        [TransactionTypeExtension(0x0000000000001000, MerchantTransactionType.Reservation)]
        Reservation = 50,

        /// <summary>
        /// Former 'IncrementalAuthorization'
        /// </summary>
        [TransactionTypeExtension(0x0000000000000800, MerchantTransactionType.Reservation)]
        FORMER_ReservationAdjustment = 51,

        [TransactionTypeExtension(0x0000000000000400, MerchantTransactionType.Reservation)]
        ConfirmPhoneAuthorisedReservation = 52,

        [TransactionTypeExtension(0x0000000000800000, MerchantTransactionType.Reservation)]
        BalanceInquiry = 53,

        [TransactionTypeExtension(0x0000000000020000, MerchantTransactionType.Reservation)]
        ClientIdRequest = 54,

        [TransactionTypeExtension(0x0000000000010000, MerchantTransactionType.Reservation)]
        AuthorisationDeposit = 55,

        [TransactionTypeExtension(0x0000000080000000, MerchantTransactionType.Reservation)]
        AuthorisationCredit  = 56,

        [TransactionTypeExtension(0x0000000000200000, MerchantTransactionType.Reservation)]
        ActivateCard = 57,

        [TransactionTypeExtension(0x0000000020000000, MerchantTransactionType.Reservation)]
        ChangePin = 58,

        /// <summary>
        /// This former transaction type is kept for backward compatibility reason only.
        /// Its usage counts now as former normal 'CancelReservation' (see TransactionTypeExtension).
        /// </summary>
        [TransactionTypeExtension(0x0000000010000000, MerchantTransactionType.Reservation)]
        CancelReservationBefore0620Tnl256 = 59,

        [TransactionTypeExtension(0x0000000008000000, MerchantTransactionType.Reservation)]
        PreAuthorisation = 60,

        [TransactionTypeExtension(0x0000000004000000, MerchantTransactionType.Reservation)]
        PreAuthorisationPeriodExtension = 61,

        [TransactionTypeExtension(0x0000000002000000, MerchantTransactionType.Reservation)]
        PreAuthorisationAdjustment = 62,

        /// <summary>
        /// Uses the same mask as FORMER_ReservationAdjustment, so a lookup by mask is ambiguous for
        /// these two.
        /// </summary>
        [TransactionTypeExtension(0x0000000000000800, MerchantTransactionType.Reservation)]
        ReservationAdjustment = 63,

        [TransactionTypeExtension(0x0000001000000000, MerchantTransactionType.Reservation)]
        AccountVerification = 65,

        [TransactionTypeExtension(0x0000002000000000)]
        DebtRecovery = 66,

        [TransactionTypeExtension(0x0000000800000000)]
        Funding = 67,

        [TransactionTypeExtension(0x0000000400000000, MerchantTransactionType.Refund)]
        Refunding = 68,

        [TransactionTypeExtension(0x0000000200000000)]
        Unload = 69,

        // Members the callers use that no source gives a code for: they take free codes.
        Bonification = 2,

        // Members the client (002) uses that no source gives a code for: they take free codes.
        AftReversal = 16,
        Authorisation = 17,
        AuthorisationReservation = 18,
        BalanceConversion = 19,
        BalanceRequest = 24,
        BalanceRequestContactless = 25,
        BalanceRequestManualInput = 26,
        Cash = 27,
        CashbackTransaction = 28,
        ChangePinOnline = 29,
        ChargeBackBalancing = 32,
        ContinuePreAuthorisation = 33,
        ContinueReservation = 34,
        DomesticPayPack = 35,
        GenericAuthorisation = 36,
        GenericPurchase = 37,
        GenericRecurring = 38,
        OfflineAccountFunding = 39,
        OfflinePinChange = 40,
        ParkingBalancing = 41,
        PaymentTransaction = 42,
        Pin = 43,
        PreauthorisationComplete = 44,
        PreauthorisationFinalise = 45,
        PreauthorisationIncrement = 46,
        Prestige = 47,
        PurchaseMailOrder = 48,
        QuasiCashTransactionECommerce = 49,
        QuasiCashTransactionMobilePos = 64,
        Redeem = 70,
        Refund = 71,
        ReservationCancelCompletion = 72,
        ReservationCompletion = 73,
        ReservationDeliveryConfirm = 74,
        ReservationPartialCompletion = 75,
        TransactionToken = 76
    }
}
