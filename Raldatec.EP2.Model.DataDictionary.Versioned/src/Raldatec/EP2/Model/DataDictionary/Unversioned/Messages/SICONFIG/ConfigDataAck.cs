/*
 * Configuration data acknowledgement identified by a non-nullable SCId and a TerminalId string;
 * the SIINIT class of this name uses AcquirerId instead.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG
{
    public class ConfigDataAck : Message
    {
        public long SCId { get; set; }
        public string TerminalId { get; set; }

        /// <summary>
        /// UI - Name : cfgdataack
        /// </summary>
        public const string Name = "cfgdataack";
    }
}
