using System.Collections;
using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Converter
{
    /// <summary>
    /// Decodes the terminal options bitmap into flags, and must use the same bit positions as
    /// TerminalOptionsBitmapConverter.
    /// </summary>
    public class BitmapToTerminalOptionsConverter : ITypeConverter<byte[], TerminalOptionsBitmap>
    {
        public TerminalOptionsBitmap Convert(byte[] source, TerminalOptionsBitmap destination, ResolutionContext context)
        {
            return Convert(source);
        }

        public static TerminalOptionsBitmap Convert(byte[] source)
        {
            // A null or empty bitmap gives all flags false.
            if (source == null || source.Length == 0)
            {
                // backwards compatibility
                return new TerminalOptionsBitmap();
            }

            // BitArray indexes bits least significant first within each byte, so bits 0 to 7 come
            // from byte 0 and bits 11 to 15 from byte 1. A non-empty source shorter than 2 bytes
            // makes Get(15) throw.
            var bitArray = new BitArray(source.ToArray());
            return new TerminalOptionsBitmap()
            {
                DeferredAuthorisation = bitArray.Get(15),
                Ble = bitArray.Get(14),
                QrcOnTerminal = bitArray.Get(13),
                Asrpd = bitArray.Get(12),
                PrintTransactionResultOk = bitArray.Get(11),
                Tip = bitArray.Get(7),
                PetrolMoc = bitArray.Get(6),
                PartialApprovalCapability = bitArray.Get(5),
                MultipleReversal = bitArray.Get(4),
                InstallmentCapability = bitArray.Get(3),
                CustomerID = bitArray.Get(2),
                Tokenization = bitArray.Get(1),
                Dcc = bitArray.Get(0)
            };
        }
    }
}
