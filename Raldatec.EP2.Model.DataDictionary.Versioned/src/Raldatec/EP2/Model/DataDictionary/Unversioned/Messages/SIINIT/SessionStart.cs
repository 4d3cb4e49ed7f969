/*
 * A session start message for an acquirer and terminal; ConfigDownloadMode is a raw short, just as
 * in the SICONFIG SessionStart.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT
{
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    public class SessionStart : Message
    {
        public long AcquirerId { get; set; }
        public short ConfigDownloadMode { get; set; }
        public string TerminalId { get; set; }

        public const string Name = "sessstart";
    }
}
