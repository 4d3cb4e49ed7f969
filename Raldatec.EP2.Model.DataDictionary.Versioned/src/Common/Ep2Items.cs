namespace Raldatec.EP2.Model.DataDictionary.Versioned.Common
{
    /// <summary>
    /// XML names of data elements shared by the configuration messages.
    /// </summary>
    public static class Ep2Items
    {
        public const string MessageNumber = "msgnum";
        public const string ScId = "SCID";
        public const string TerminalId = "TrmID";
        public const string LocalDate = "LocDate";
        public const string LocalTime = "LocTime";
        public const string ConfigDownloadMode = "ConfDlMode";

        public static class ConfigDataResponse
        {
            public const string CfgDataRsp = "cfgdatarsp";
        }
    }
}
