/*
 * Notification keyed by SCId and terminal; it has the same Name as the SIINIT class of this name,
 * so the namespace tells them apart.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG
{
    public class ActivateConfigDataNotification : Message
    {
        public long SCId { get; set; }
        public string TerminalId { get; set; }

        public const string Name = "actcfgdatantf";
    }
}
