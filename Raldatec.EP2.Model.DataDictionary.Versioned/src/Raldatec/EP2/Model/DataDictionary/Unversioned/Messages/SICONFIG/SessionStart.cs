/*
 * A session start message for an SCId and terminal, with ConfigDownloadMode held as a raw short
 * rather than an enum.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG
{
    public class SessionStart : Message
    {
        public short ConfigDownloadMode { get; set; }
        public long SCId { get; set; }
        public string TerminalId { get; set; }

        public const string Name = "sessstart";
    }
}
