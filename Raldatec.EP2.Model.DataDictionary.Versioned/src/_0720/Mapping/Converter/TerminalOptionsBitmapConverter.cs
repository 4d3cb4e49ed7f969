using AutoMapper;
using System;
using System.Collections;
using System.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Converter
{
    /// <summary>
    /// Converts a <see cref="Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TerminalOptionsBitmap"/> object to a <see cref="byte"/> array with length 6.
    /// </summary>
    public class TerminalOptionsBitmapConverter : ITypeConverter<Unversioned.DataElements.TerminalOptionsBitmap, byte[]>
    {
        /// <summary>
        /// Instance entry point for AutoMapper; it delegates to the static overload so both paths
        /// produce identical bytes.
        /// </summary>
        public byte[] Convert(Unversioned.DataElements.TerminalOptionsBitmap source, byte[] destination, ResolutionContext context)
        {
            return TerminalOptionsBitmapConverter.Convert(source);
        }

        /// <summary>
        /// Static method for subsequent series classes which are not able to override this converter s.
        /// </summary>
        /// <param name="source">Instance of type <see cref="Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TerminalOptionsBitmap"/> to be converted</param>
        /// <returns>byte[] representation of a <see cref="Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TerminalOptionsBitmap"/></returns>
        public static byte[] Convert(Unversioned.DataElements.TerminalOptionsBitmap source)
        {
            // A null bitmap yields an empty array, not six zero bytes, so callers cannot rely on
            // length 6 here.
            if (source == null)
            {
                return new byte[0];
            }

            // BitArray.CopyTo puts bit 0 in the least significant bit of byte 0, so bits 0-7 fill
            // byte 0 and bits 8-15 fill byte 1.
            BitArray bitArray = new BitArray(8 * 6);

            // Bits 12-15 are the upper nibble of byte 1: DeferredAuthorisation alone gives byte 1
            // = 0x80, and Asrpd alone gives 0x10.
            bitArray.Set(15, source.DeferredAuthorisation);
            bitArray.Set(14, source.Ble);
            bitArray.Set(13, source.QrcOnTerminal);
            bitArray.Set(12, source.Asrpd);
            // Bits 0-7 form byte 0: Dcc alone gives 0x01 and Tip alone gives 0x80. Bits 8-11 and
            // bytes 2-5 are never set.
            bitArray.Set(7, source.Tip);
            bitArray.Set(6, source.PetrolMoc);
            bitArray.Set(5, source.PartialApprovalCapability);
            bitArray.Set(4, source.MultipleReversal);
            bitArray.Set(3, source.InstallmentCapability);
            bitArray.Set(2, source.CustomerID);
            bitArray.Set(1, source.Tokenization);
            bitArray.Set(0, source.Dcc);

            byte[] retValue = new byte[6];
            bitArray.CopyTo(retValue, 0);
            return retValue.ToArray();
        }
    }
}
