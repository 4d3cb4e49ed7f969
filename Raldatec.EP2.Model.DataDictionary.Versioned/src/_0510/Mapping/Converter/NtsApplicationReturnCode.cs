namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Converter
{
    /// <summary>
    /// Authorisation result codes this version sends; each has the value of the unversioned AuthorisationResult it stands for.
    /// </summary>
    public enum NtsApplicationReturnCode : short
    {
        TransactionNotSupported = 125
    }
}
