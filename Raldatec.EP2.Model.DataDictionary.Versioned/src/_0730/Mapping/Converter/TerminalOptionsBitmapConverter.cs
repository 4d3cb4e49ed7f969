/*
 * Packs the TerminalOptionsBitmap flags into a 6-byte array, using the same bit positions that
 * BitmapToTerminalOptionsConverter reads. A null source gives an empty array.
 */
using System.Collections;
using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Converter
{
    public class TerminalOptionsBitmapConverter : ITypeConverter<TerminalOptionsBitmap, byte[]>
    {
        public byte[] Convert(TerminalOptionsBitmap source, byte[] destination, ResolutionContext context)
        {
            return Convert(source);
        }

        public static byte[] Convert(TerminalOptionsBitmap source)
        {
            if (source == null)
            {
                // backwards compatibility
                return new byte[0];
            }

            // 8*6 bits fill six bytes. Only bits 0–7 and 11–15 are set, so bits 8–10 and bytes 2
            // to 5 always come out zero.
            var bitArray = new BitArray(8*6);

            bitArray.Set(15, source.DeferredAuthorisation);
            bitArray.Set(14, source.Ble);
            bitArray.Set(13, source.QrcOnTerminal);
            bitArray.Set(12, source.Asrpd);
            bitArray.Set(11, source.PrintTransactionResultOk);
            bitArray.Set(7, source.Tip);
            bitArray.Set(6, source.PetrolMoc);
            bitArray.Set(5, source.PartialApprovalCapability);
            bitArray.Set(4, source.MultipleReversal);
            bitArray.Set(3, source.InstallmentCapability);
            bitArray.Set(2, source.CustomerID);
            bitArray.Set(1, source.Tokenization);
            bitArray.Set(0, source.Dcc);

            var destination = new byte[6];
            // CopyTo places bit 0 in the least significant bit of byte 0. So Dcc alone gives a
            // first byte of 0x01, and DeferredAuthorisation alone gives a second byte of 0x80.
            bitArray.CopyTo(destination, 0);

            return destination.ToArray();
        }
    }
}
