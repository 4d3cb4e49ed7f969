namespace Raldatec.EP2.Model.DataDictionary.Versioned.Common
{
    /// <summary>
    /// XML names of the configuration session messages.
    /// </summary>
    public static class MessageNames
    {
        public const string SessionStart = "sessstart";
        public const string SessionEnd = "sessend";
        public const string ResetTerminalNotification = "resettrmntf";
        public const string ResetTerminalAck = "resettrmack";
    }
}
