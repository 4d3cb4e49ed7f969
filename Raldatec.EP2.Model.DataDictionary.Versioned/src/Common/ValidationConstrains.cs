namespace Raldatec.EP2.Model.DataDictionary.Versioned.Common
{
    /// <summary>
    /// Patterns and formats that data elements shared by the messages are checked against.
    /// </summary>
    public static class ValidationConstrains
    {
        public const string TerminalIdPattern = "^[A-Z0-9]{4}[0-9]{4}$";
        public const string TimePattern = @"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$";
        public const string DateFormat = "yyyyMMdd";
    }
}
