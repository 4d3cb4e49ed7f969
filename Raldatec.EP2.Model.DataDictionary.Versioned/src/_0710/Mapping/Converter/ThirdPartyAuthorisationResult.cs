namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Converter
{
    /// <summary>
    /// Authorisation result codes this version sends; each has the value of the unversioned AuthorisationResult it stands for.
    /// </summary>
    public enum ThirdPartyAuthorisationResult : short
    {
        Approved = 0,
        Approved_PinChanged = 12,
        Approved_PartialApproval = 13,
        Approved_PartialAndRestrictedApproval = 14,
        Approved_ConfirmAmount = 15,
        Approved_CardholderIDRequired = 16,
        Approved_Installment = 17,
        Approved_InstallmentAndPartialApproval = 18,
        Declined_Generic = 100,
        Declined_PinTriesExceeded = 114,
        Declined_CardBlocked = 115,
        Declined_PinMandatory = 116,
        Declined_InvalidMerchant = 120,
        Declined_RestrictionDeclined = 122,
        Declined_StrongAuthenticationRequired = 128,
        Declined_AsrpdNotSupported = 129,
        Declined_StrongAuthenticationRequiredSecondTap = 130,
        Declined_WrongCardExpiryDate = 161
    }
}
