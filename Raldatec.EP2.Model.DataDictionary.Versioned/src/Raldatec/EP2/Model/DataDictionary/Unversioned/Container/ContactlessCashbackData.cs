namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    /// <summary>
    /// Configuration data for cashback transactions.
    /// Can be set up for a certain contactless AID or for a certain card profile.
    /// </summary>
    public class ContactlessCashbackData
    {
        /// <summary>
        /// Terminal action codes.
        /// </summary>
        public byte[] TerminalActionCodeDefault { get; set; }

        /// <summary>
        /// Terminal action codes.
        /// </summary>
        public byte[] TerminalActionCodeDenial { get; set; }

        /// <summary>
        /// Terminal action codes.
        /// </summary>
        public byte[] TerminalActionCodeOnline { get; set; }
    }
}
