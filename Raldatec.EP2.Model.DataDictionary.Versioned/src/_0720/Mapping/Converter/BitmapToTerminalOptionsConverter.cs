using System;
using System.Collections;
using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Converter
{
    public class BitmapToTerminalOptionsConverter : ITypeConverter<byte[], TerminalOptionsBitmap>
    {
        public TerminalOptionsBitmap Convert(byte[] source, TerminalOptionsBitmap destination, ResolutionContext context)
        {
            return Convert(source);
        }

        public static TerminalOptionsBitmap Convert(byte[] source)
        {
            // A null or empty bitmap yields all options off instead of null.
            if (source == null || source.Length == 0)
            {
                return new TerminalOptionsBitmap();
            }

            // BitArray numbers bits from the least significant bit of the first byte, so bit 0 is
            // the low bit of byte 0 and bits 12 to 15 lie in the second byte; a non-empty array
            // shorter than two bytes throws on those Get calls.
            var ba = new BitArray(source.ToArray());

            return new Unversioned.DataElements.TerminalOptionsBitmap
            {
                DeferredAuthorisation = ba.Get(15),
                Ble = ba.Get(14),
                QrcOnTerminal = ba.Get(13),
                Asrpd = ba.Get(12),

                Tip = ba.Get(7),
                PetrolMoc = ba.Get(6),
                PartialApprovalCapability = ba.Get(5),
                MultipleReversal = ba.Get(4),
                InstallmentCapability = ba.Get(3),
                CustomerID = ba.Get(2),
                Tokenization = ba.Get(1),
                Dcc = ba.Get(0),
            };
        }
    }
}
