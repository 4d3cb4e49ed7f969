/*
 * Notification asking to remove configuration data, carrying a RemoveConfigData container for the
 * given SCId and terminal.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG
{
    public class RemoveConfigDataNotification : Message
    {
        public Raldatec.EP2.Model.DataDictionary.Unversioned.Container.RemoveConfigData RemoveConfigData { get; set; }
        public long SCId { get; set; }
        public string TerminalId { get; set; }

        public const string Name = "remcfgdatantf";
    }
}
