namespace Raldatec.EMV.Helpers
{
    /// <summary>
    /// Four byte big-endian form of a number, as the unpredictable number travels to the card.
    /// </summary>
    public static class ExtensionMethods
    {
        public static byte[] ToByteArray(this int value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        /// <summary>
        /// Reads the first four bytes, most significant first.
        /// </summary>
        public static int ToInt32(this byte[] value)
        {
            return (value[0] << 24) | (value[1] << 16) | (value[2] << 8) | value[3];
        }
    }
}
