namespace Raldatec.EP2.Client.GenericClientInterface.Types
{
    /// <summary>
    /// Holds the PMS identity and its own DSF sequence counter, separate from the terminal's
    /// counter.
    /// </summary>
    public class Pms
    {
        private int dsfSequenceCounter;

        /// <summary>
        ///     Gets or sets the unique identifier.
        /// </summary>
        /// <value>The unique identifier.</value>
        public long PmsId { get; set; }

        /// <summary>
        /// Post-increment: returns the current value and then advances it, so the first call after
        /// SetLastDsfSequenceCounter(5) returns 5, not 6. No wrap or range check is applied here.
        /// </summary>
        public int GetNextDsfSequenceCounter()
        {
            return dsfSequenceCounter++;
        }


        /// <summary>
        /// Sets the value the next GetNextDsfSequenceCounter call will return, as given.
        /// </summary>
        public void SetLastDsfSequenceCounter(int value)
        {
            dsfSequenceCounter = value;
        }
    }
}
