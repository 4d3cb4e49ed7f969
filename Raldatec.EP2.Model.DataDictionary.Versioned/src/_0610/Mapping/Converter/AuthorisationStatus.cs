namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Converter
{
    /// <summary>
    /// Authorisation result codes this version sends; each has the value of the unversioned AuthorisationResult it stands for.
    /// </summary>
    public static class AuthorisationStatus
    {
        public const short Approved = 0;
        public const short ApprovedPin = 10;
        public const short ApprovedUpdated = 12;
        public const short Declined_Generic = 100;
        public const short Declined_Transaction_Invalid = 107;
        public const short ECB_PIN_Attempt_Count_Exceeded = 114;
        public const short Declined_Pin_Entry_Blocked = 115;
        public const short Declined_Pin_Data_Required = 116;
        public const short TIP_Card_Expired = 161;
    }
}
