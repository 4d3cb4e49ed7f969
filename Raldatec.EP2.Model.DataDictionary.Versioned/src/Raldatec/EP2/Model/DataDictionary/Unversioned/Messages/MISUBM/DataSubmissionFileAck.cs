/*
 * A Message acknowledging a data submission file for an acquirer, with optional PmsId and a
 * terminal id.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM
{
    public class DataSubmissionFileAck : Message
    {
        public long AcquirerId { get; set; }
        public long? PmsId { get; set; }
        public string TerminalId { get; set; }
    }
}
