namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Converter
{
    /// <summary>
    /// Authorisation result codes this version sends; each has the value of the unversioned AuthorisationResult it stands for.
    /// </summary>
    public enum ReducedErrorCode : short
    {
        PinTriesExceeded = 114,
        CardBlocked = 115,
        PinMandatory = 116,
        WrongCardExpiryDate = 161
    }
}
