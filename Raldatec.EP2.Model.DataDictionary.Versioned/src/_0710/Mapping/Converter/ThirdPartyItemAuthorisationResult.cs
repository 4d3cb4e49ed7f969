namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Converter
{
    /// <summary>
    /// Item authorisation result codes this version sends; each has the value of the unversioned ItemAuthorisationResult it stands for.
    /// </summary>
    public enum ThirdPartyItemAuthorisationResult : short
    {
        Approved = 0,
        Declined = 1,
        PartialApproval = 2,
        Declined_FundsTooLow = 3
    }
}
