namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Converter
{
    /// <summary>
    /// Authorisation result codes this version sends; each has the value of the unversioned AuthorisationResult it stands for.
    /// </summary>
    public enum CompletionReasonCode : short
    {
        Approved = 0,
        Generic = 100,
        PinTriesExceeded = 114,
        CardBlocked = 115,
        CardWithoutPin = 116,
        InvalidCurrency = 123,
        ExpiryWrongDate = 161
    }
}
