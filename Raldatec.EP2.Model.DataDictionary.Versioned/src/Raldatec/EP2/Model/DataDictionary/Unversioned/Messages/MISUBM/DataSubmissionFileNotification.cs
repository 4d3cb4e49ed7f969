/*
 * A Message marked as IStreamContent that announces a data submission file. Acquirer, PMS and
 * sequence-counter values are nullable, so each may be absent.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM
{
    public class DataSubmissionFileNotification :
        Message,
        Interfaces.IStreamContent
    {
        public long? AcquirerId { get; set; }
        public int? DsfSequenceCounter { get; set; }
        public long? PmsId { get; set; }
        public string TerminalId { get; set; }
    }
}
