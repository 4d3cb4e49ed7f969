namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Converter
{
    /// <summary>
    /// Authorisation result codes this version sends; each has the value of the unversioned AuthorisationResult it stands for.
    /// </summary>
    public enum ReasonCode : short
    {
        PinChangeSuccess = 12,
        PartialApproval = 13,
        PartialApprovalRestricted = 14,
        MerchantConfirmationOfAmount = 15,
        CardholderIdentifcationRequired = 16,
        Installment = 17,
        InstallmentAndPartialApproval = 18,
        DeferredTransaction = 19,
        PinTriesExceeded = 114,
        CardBlocked = 115,
        PinRequired = 116,
        InvalidMerchant = 120,
        RestrictionsDeclined = 122,
        CardBlacklisted = 127,
        StrongAuthenticationRequired = 128,
        AsrpdNotSupported = 129,
        StrongAuthenticationRequiredInSecondTap = 130,
        WrongCardExpiryDate = 161
    }
}
