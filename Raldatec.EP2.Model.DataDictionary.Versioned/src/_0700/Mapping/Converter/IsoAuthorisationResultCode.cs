namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Converter
{
    /// <summary>
    /// Authorisation result codes this version sends; each has the value of the unversioned AuthorisationResult it stands for.
    /// </summary>
    public enum IsoAuthorisationResultCode : short
    {
        Approved = 0,
        ApprovedPartnerDoNothing = 12,
        PartialApproval = 13,
        Partial = 14,
        MissingAmountRequestAndConfirm = 15,
        PartialApprovalAmountDefined = 16,
        Declined = 100,
        DeclinedPinTryNumberExceeded = 114,
        DeclinedCardBlocked = 115,
        DeclinedPinMandatory = 116,
        DeclinedInvalidMerchant = 120,
        DeclinedRestrictionsPerAidNotFulfilled = 122,
        NotSupported = 125,
        DeclinedStrongAuthenticationRequired = 128,
        AcquirerDeclined = 130,
        DeclinedCardExpiryDate = 161
    }
}
