/*
 * A session end message for an acquirer and terminal, reporting an int TransactionSequenceCounter.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT
{
    public class SessionEnd : Message
    {
        public long AcquirerId { get; set; }
        public string TerminalId { get; set; }
        public int TransactionSequenceCounter { get; set; }

        public const string Name = "sessend";
    }
}
