namespace Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements
{
    /// <summary>
    /// Mode in which the card data were entered at the POS.
    /// </summary>
    public enum PosEntryMode : short
    {
        /// <summary>
        /// None or other.
        /// </summary>
        Unspecified,

        /// <summary>
        /// Manual, e.g. payment card not scanned.
        /// </summary>
        Manual,

        /// <summary>
        /// The payment card has been scanned.
        /// </summary>
        MagneticStripe,

        /// <summary>
        /// Values from Unspecified to IntegratedCircuitCard are implicit, 0 to 5; values from
        /// CredentialOnFile on are set explicitly and leave gaps.
        /// </summary>
        BarCode,

        Ocr,

        IntegratedCircuitCard,

        /// <summary>
        /// Explicit codes from here on must not be renumbered, because they are numeric protocol
        /// values.
        /// </summary>
        CredentialOnFile = 10,

        ReferenceBased = 20,

        QrcOnMobile = 23,

        /// <summary>
        /// Token-based E-Commerce transaction
        /// </summary>
        TokenBasedECommerce = 24,

        /// <summary>
        /// Card data entered but then launch EMV or mag-stripe reading. Unable to use for fallback scenario.
        /// </summary>
        MagneticStripeReadCompletely = 90,

        /// <summary>
        /// Fallback scenario normal case: The chip is damaged, not responding or not supported, and account number
        /// has been entered manually. Tap on chip or insert into chip attempted but failed or not attempted
        /// (contactless chip not tried or tried but failed).
        /// </summary>
        FallbackNormalCase = 91,

        /// <summary>
        /// Fallback scenario: The chip is damaged, not responding or not supported, and the account number has
        /// been captured by mag-stripe read.
        /// </summary>
        FallbackMagneticStripeRead = 92,

        /// <summary>
        /// Fallback scenario when the card has no chip. Chip error due to clearly incorrect use by cardholder
        /// (e.g. loss of power during the transaction). Fallback may be to mag stripe. Online-only terminal.
        /// </summary>
        FallbackMagneticStripeReadIcFailed = 93,

        /// <summary>
        /// Data element entry without magstripe reader
        /// </summary>
        EmergencyDataEntry = 94,

        /// <summary>
        /// E-Commerce PSP (Payment Service Provider) transaction
        /// </summary>
        ECommercePspTransaction = 95,

        /// <summary>
        /// Tap on chip
        /// </summary>
        ContactlessChip = 97,

        /// <summary>
        /// Tap on mag-stripe
        /// </summary>
        ContactlessMagstripe = 98,

        // Members the client (002) uses that no source gives a code for: they take free codes.
        AllCapableOrKeyEntryContactlessMagstripeFullTrack = 6,
        ContactlessMagsripeEntry = 7,
        ContactlessMagstripeFullTrackAfterTapToChip = 8,
        ContactlessMagstripeWithContactChipProblem = 9,
        ContactlessMchipMSD = 11,
        ECommerceFullyAuthenticated = 12,
        Ecommerce = 13,
        ManualSpeedPointNoPB = 14,
        MobilePOS = 15,
        SCAPPWithoutCVVOrICVV = 16,
        SpecialInfoSheetOrNoCardObserved = 17,
        Unknown = 18
    }
}
