using System.Linq;

namespace Raldatec.EMV.Common
{
    /// <summary>
    /// Byte forms of the EMV bit fields, most significant byte first as on the card.
    /// </summary>
    public static class ExtensionMethods
    {
        public static byte[] ToByteArray(this TerminalVerificationResults terminalVerificationResults)
        {
            return ToBigEndian((ulong)terminalVerificationResults, 5);
        }

        public static byte[] ToByteArray(this ApplicationInterchangeProfile applicationInterchangeProfile)
        {
            return ToBigEndian((ulong)applicationInterchangeProfile, 2);
        }

        public static byte[] ToByteArray(this TerminalCapabilities terminalCapabilities)
        {
            return ToBigEndian((ulong)terminalCapabilities, 4);
        }

        internal static byte[] ToBigEndian(ulong value, int length)
        {
            return Enumerable.Range(0, length).Select(i => (byte)(value >> (8 * (length - 1 - i)))).ToArray();
        }
    }
}
