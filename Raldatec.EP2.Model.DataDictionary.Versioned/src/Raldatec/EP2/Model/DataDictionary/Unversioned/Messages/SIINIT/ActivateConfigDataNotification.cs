/*
 * Notification keyed by AcquirerId and terminal; same Name as the SICONFIG variant, which uses
 * SCId.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT
{
    public class ActivateConfigDataNotification : Message
    {
        public long AcquirerId { get; set; }
        public string TerminalId { get; set; }

        public const string Name = "actcfgdatantf";
    }
}
