namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    /// <summary>
    /// Optional login data from card to be transferred by terminals in the clearing Data Set of all online transactions.
    /// </summary>
    public class AsrpData
    {
        /// <summary>
        /// A 1 byte value. Must be between int 1 and 255 or 0x01 and 0xFF.
        /// </summary>
        public byte[] Id { get; set; }

        /// <summary>
        /// Up to 128 byte value.
        /// </summary>
        public byte[] Value { get; set; }
    }
}
