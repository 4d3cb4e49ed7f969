using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using AutoMapper;
using System;
using System.Collections;
using System.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Converter
{
    /// <summary>
    /// Terminal Options Converter
    /// </summary>
    public class BitmapToTerminalOptionsConverter : ITypeConverter<byte[], TerminalOptionsBitmap>
    {
        /// <summary>
        /// Performs conversion from source to destination type
        /// </summary>
        /// <param name="source">Source object</param>
        /// <param name="destination">Destination object</param>
        /// <param name="context">Resolution context</param>
        /// <returns>Destination object</returns>
        public TerminalOptionsBitmap Convert(byte[] source, TerminalOptionsBitmap destination, ResolutionContext context)
        {
            return Convert(source);
        }

        /// <summary>
        /// Converts the specified source.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns>TerminalOptionsBitmap.</returns>
        public static TerminalOptionsBitmap Convert(byte[] source)
        {
            // A null or empty bitmap gives an object with every option false rather than null.
            if (source == null || source.Length == 0)
            {
                return new TerminalOptionsBitmap();
            }

            // BitArray numbers its bits from the least significant bit of the first byte, so the
            // enum bit numbers must follow that order. For example, bit 9 is the lowest bit of the
            // second byte.
            var bitArray = new BitArray(source.ToArray());

            return new TerminalOptionsBitmap
            {
                DeferredAuthorisation = bitArray.Get((int)TerminalFunctionBitNumber.DeferredAuthorisation),
                Ble = bitArray.Get((int)TerminalFunctionBitNumber.Ble),
                QrcOnTerminal = bitArray.Get((int)TerminalFunctionBitNumber.QrcOnTerminal),
                Asrpd = bitArray.Get((int)TerminalFunctionBitNumber.Asrpd),
                Tip = bitArray.Get((int)TerminalFunctionBitNumber.Tip),
                PetrolMoc = bitArray.Get((int)TerminalFunctionBitNumber.PetrolMoc),
                PartialApprovalCapability = bitArray.Get((int)TerminalFunctionBitNumber.PartialApprovalCapability),
                MultipleReversal = bitArray.Get((int)TerminalFunctionBitNumber.MultipleReversal),
                InstallmentCapability = bitArray.Get((int)TerminalFunctionBitNumber.InstallmentCapability),
                CustomerID = bitArray.Get((int)TerminalFunctionBitNumber.CustomerID),
                Tokenization = bitArray.Get((int)TerminalFunctionBitNumber.Tokenization),
                Dcc = bitArray.Get((int)TerminalFunctionBitNumber.Dcc)
            };
        }
    }

    /// <summary>
    /// Terminal Options Converter
    /// </summary>
    public class TerminalOptionsBitmapConverter : ITypeConverter<TerminalOptionsBitmap, byte[]>
    {
        /// <summary>
        /// Performs conversion from source to destination type
        /// </summary>
        /// <param name="source">Source object</param>
        /// <param name="destination">Destination object</param>
        /// <param name="context">Resolution context</param>
        /// <returns>Destination object</returns>
        public byte[] Convert(TerminalOptionsBitmap source, byte[] destination, ResolutionContext context)
        {
            return Convert(source);
        }

        /// <summary>
        /// Converts the specified source.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns>System.Byte[].</returns>
        public static byte[] Convert(TerminalOptionsBitmap source)
        {
            // A null bitmap gives an empty array, not six zero bytes, which reads back as an
            // all-false bitmap.
            if (source == null)
            {
                return new byte[0];
            }

            // This sets a fixed 48-bit (6-byte) field; every enum bit number must be below 48, or
            // Set throws.
            var bitArray = new BitArray(6 * sizeof(byte) * 8);

            bitArray.Set((int)TerminalFunctionBitNumber.DeferredAuthorisation, source.DeferredAuthorisation);
            bitArray.Set((int)TerminalFunctionBitNumber.Ble, source.Ble);
            bitArray.Set((int)TerminalFunctionBitNumber.QrcOnTerminal, source.QrcOnTerminal);
            bitArray.Set((int)TerminalFunctionBitNumber.Asrpd, source.Asrpd);
            bitArray.Set((int)TerminalFunctionBitNumber.Tip, source.Tip);
            bitArray.Set((int)TerminalFunctionBitNumber.PetrolMoc, source.PetrolMoc);
            bitArray.Set((int)TerminalFunctionBitNumber.PartialApprovalCapability, source.PartialApprovalCapability);
            bitArray.Set((int)TerminalFunctionBitNumber.MultipleReversal, source.MultipleReversal);
            bitArray.Set((int)TerminalFunctionBitNumber.InstallmentCapability, source.InstallmentCapability);
            bitArray.Set((int)TerminalFunctionBitNumber.CustomerID, source.CustomerID);
            bitArray.Set((int)TerminalFunctionBitNumber.Tokenization, source.Tokenization);
            bitArray.Set((int)TerminalFunctionBitNumber.Dcc, source.Dcc);

            var bytes = new byte[6];
            // Copies with the same bit order used when reading, so converting to bytes and back
            // keeps every flag.
            bitArray.CopyTo(bytes, 0);
            return bytes.ToArray();
        }
    }
}
