namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Converter
{
    /// <summary>
    /// Item authorisation result codes this version sends; each has the value of the unversioned ItemAuthorisationResult it stands for.
    /// </summary>
    public enum IsoItemAuthorisationResultCode : short
    {
        Approved = 0,
        Declined = 1,
        ModifiedConfirmationRequired = 2,
        DeclinedFundsTooLow = 3
    }
}
