/*
 * Identifies a key by type, owner identifier bytes and index, as used for key store lookups, with
 * value equality and a readable description for messages.
 */
using Raldatec.EP2.Common.Types;
using System;
using System.Linq;
using System.Text;

namespace Raldatec.EP2.Common.Security.KeyManagement
{
    public class Ep2KeyIdentifier : IEquatable<Ep2KeyIdentifier>
    {
        public Ep2KeyType KeyType { get; set; }

        public byte[] KeyIdentifier { get; set; }

        public int KeyIndex { get; set; }

        public Ep2KeyIdentifier(Ep2KeyType keyType, byte[] keyIdentifier, int keyIndex)
        {
            KeyType = keyType;
            KeyIdentifier = keyIdentifier;
            KeyIndex = keyIndex;
        }

        /// <summary>
        /// Takes the owner bytes and index from an EP2 key, sharing its OwnerIdentifier array; the
        /// byte index widens to int.
        /// </summary>
        public Ep2KeyIdentifier(Ep2KeyType keyType, IEp2Key ep2Key)
        {
            KeyType = keyType;
            KeyIdentifier = ep2Key.OwnerIdentifier;
            KeyIndex = ep2Key.PublicKeyIndex;
        }

        public bool Equals(Ep2KeyIdentifier other)
        {
            if (other == null)
            {
                return false;
            }
            // Owner identifiers are compared byte by byte, so two separate arrays with equal
            // contents match.
            return KeyType == other.KeyType && KeyIdentifier.SequenceEqual(other.KeyIdentifier)
                && KeyIndex == other.KeyIndex;
        }

        public override string ToString()
        {
            StringBuilder keyIdI = new StringBuilder();
            keyIdI.Append("Ep2KeyIdentifier (");
            // The {0:d} format adds the enum's numeric value after its name.
            keyIdI.AppendFormat("KeyType = {0} ({0:d}), ", KeyType);
            keyIdI.AppendFormat("KeyIdentifier = {0}, ", (KeyIdentifier != null ? Conversion.ByteArrayToHexString(KeyIdentifier) : "(null)"));
            keyIdI.AppendFormat("KeyIndex = {0})", KeyIndex);
            return keyIdI.ToString();
        }
    }
}
