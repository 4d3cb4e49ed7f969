/*
 * A Message subclass that reports an ErrorCode, along with optional acquirer, merchant, PMS, POS,
 * SCId and terminal identifiers; Name holds its element name.
 */
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages
{
    public class ErrorNotification : Message
    {
        public long? AcquirerId { get; set; }
        public ErrorCode ErrorCode { get; set; }
        public string MerchantId { get; set; }
        public long? PmsId { get; set; }
        public long? PosId { get; set; }
        public long? SCId { get; set; }
        public string TerminalId { get; set; }

        public const string Name = "errntf";
    }
}
