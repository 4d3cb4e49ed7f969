/*
 * A notification carrying acquirer init server data and terminal configuration containers for one
 * SCId and terminal. Either container reference may be left null. Its Name matches the SIINIT
 * class of this name, which uses AcquirerId.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG
{
    public class ConfigDataNotification : Message
    {
        public AcquirerInitServerData AcquirerInitServerData { get; set; }
        public long SCId { get; set; }
        public TerminalConfigData TerminalConfigData { get; set; }
        public string TerminalId { get; set; }

        /// <summary>
        /// UI - Name : cfgdatantf
        /// </summary>
        public const string Name = "cfgdatantf";
    }
}
