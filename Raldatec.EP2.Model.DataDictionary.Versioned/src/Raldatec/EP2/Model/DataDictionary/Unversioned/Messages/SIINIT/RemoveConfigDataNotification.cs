/*
 * Notification carrying a RemoveConfigData container for one acquirer and terminal; the SICONFIG
 * variant is keyed by SCId instead.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT
{
    public class RemoveConfigDataNotification : Message
    {
        public long AcquirerId { get; set; }
        public Raldatec.EP2.Model.DataDictionary.Unversioned.Container.RemoveConfigData RemoveConfigData { get; set; }
        public string TerminalId { get; set; }

        public const string Name = "remcfgdatantf";
    }
}
