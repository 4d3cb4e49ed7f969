using System.Linq;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Common.Security.Helpers
{
    /// <summary>
    /// Derives the key for one use (MAC send/receive, PIN, TC, data) from a session key, so that the
    /// same session key never serves two purposes.
    /// </summary>
    public static class SessionKeyHelper
    {
        /// <summary>
        /// Before ep2 7.0 every key byte is XORed with the variant byte. From 7.0 (24 byte session
        /// keys) the variant is the session key's triple-DES encryption of a block filled with the
        /// variant byte, as long as the session key.
        /// </summary>
        public static byte[] GetVariant(IEp2Cryptography ep2Cryptography, int ep2Version, Ep2SessionKeyVariant variant, byte[] sessionKey)
        {
            var mask = (byte)variant;
            if (ep2Version < 700)
            {
                return sessionKey.Select(b => (byte)(b ^ mask)).ToArray();
            }

            var block = Enumerable.Repeat(mask, sessionKey.Length).ToArray();
            return ep2Cryptography.TripleDesEncrypt(block, sessionKey, false);
        }
    }
}
