namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    using System.Collections.Generic;

    /// <summary>
    /// Set of supported asrp data.
    /// </summary>
    public class SupportedAsrpData
    {
        /// <summary>
        /// A 1 byte value.
        /// </summary>
        public byte[] Id { get; set; }

        /// <summary>
        /// A list of possible values.
        /// </summary>
        public List<byte[]> Value { get; set; }
    }
}
