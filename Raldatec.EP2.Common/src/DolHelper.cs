/*
 * Builds a byte string from an acquirer-supplied list of tags and lengths. GenerateDOL walks that
 * list and resolves each tag through the static Mappings table; the first bytes 0x9F and 0x5F mean
 * a second byte selects the entry. For each entry it takes the value of the first element with
 * that name in the ep2 namespace, from either the request or the response document. AddField then
 * encodes the value according to its format and pads or cuts it to the requested length before
 * appending it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Raldatec.EP2.Common
{
    /// <summary>
    /// Describes one tag: the ep2 element name to read, how to encode its text, and which document
    /// the value comes from.
    /// </summary>
    public class DolMapping
    {
        public DolMapping(byte tag, DOLFormat format = DOLFormat.LargeTag, string name = null, DOLDataSource dataSource = DOLDataSource.Request)
        {
            Name = name;
            DataSource = dataSource;
            Tag = tag;
            Format = format;
        }

        public string Name { get; set; }
        public byte Tag { get; set; }
        public DOLFormat Format { get; set; }
        /// <summary>
        /// Only set on LargeTag entries; for all other entries it stays null.
        /// </summary>
        public Dictionary<byte, DolMapping> SubMappings { get; set; }

        public DOLDataSource DataSource { get; set; }
    }

    public static class DolHelper
    {
        /// <summary>
        /// Keyed by the first tag byte. For the LargeTag entries the next byte in the list is
        /// looked up in SubMappings, which makes two-byte tags such as 0x9F 0x02.
        /// </summary>
        private static readonly Dictionary<byte, DolMapping> Mappings = new Dictionary<byte, DolMapping>
        {
            {0x9F, new DolMapping(0x9F, DOLFormat.LargeTag)
            {
                SubMappings = new Dictionary<byte, DolMapping>
                {
                    {0x01, new DolMapping(0x01, DOLFormat.Numeric, "AcqID", DOLDataSource.Request)},
                    {0x02, new DolMapping(0x02, DOLFormat.Numeric, "AmtAuth", DOLDataSource.Response)},
                    {0x06, new DolMapping(0x06, DOLFormat.Binary, "AID", DOLDataSource.Request)},
                    {0x34, new DolMapping(0x34, DOLFormat.Binary, "CVMRes", DOLDataSource.Request)},
                    {0x39, new DolMapping(0x39, DOLFormat.Numeric, "POSEntry", DOLDataSource.Request)},
                    {0x21, new DolMapping(0x21, DOLFormat.Numeric, "TrxTime", DOLDataSource.Request)},
                    {0x1C, new DolMapping(0x1C, DOLFormat.AlphaNumeric, "TrmID", DOLDataSource.Request)},
                }
            }},
            {0x5F, new DolMapping(0x5F, DOLFormat.LargeTag)
            {
                SubMappings = new Dictionary<byte, DolMapping>
                {
                    {0x24, new DolMapping(0x24, DOLFormat.Numeric, "AppExpDate", DOLDataSource.Request)},
                    {0x2A, new DolMapping(0x2A, DOLFormat.Numeric, "TrxCurrC", DOLDataSource.Request)},
                }
            }},
            {0x89, new DolMapping(0x89, DOLFormat.AlphaNumeric, "AuthC", DOLDataSource.Response)},
            {0x8A, new DolMapping(0x8A, DOLFormat.AlphaNumeric, "AuthRespC", DOLDataSource.Response)},
            {0x5A, new DolMapping(0x5A, DOLFormat.CompressedNumeric, "AppPAN", DOLDataSource.Request)},
            {0x95, new DolMapping(0x95, DOLFormat.Binary, "TVR", DOLDataSource.Request)},
            {0x9A, new DolMapping(0x9A, DOLFormat.Numeric, "TrxDate", DOLDataSource.Request)},
            {0x9C, new DolMapping(0x9C, DOLFormat.Numeric, "TrxTypeExt", DOLDataSource.Request)},
            {0xC1, new DolMapping(0xC1, DOLFormat.Numeric, "TrxAmt", DOLDataSource.Request)},
        };

        /// <summary>
        /// acqTCDOL holds only tag bytes and a one-byte length per field, with no values. For
        /// example, {0x9A, 0x03, 0x9F, 0x02, 0x06} yields 3 bytes of TrxDate from the request
        /// followed by 6 bytes of AmtAuth from the response, 9 bytes in all.
        /// </summary>
        public static byte[] GenerateDOL(XDocument request, XDocument response, byte[] acqTCDOL, string pan = "")
        {
            var result = new List<byte>();
            int i = 0;
            while (i < acqTCDOL.Length)
            {
                var tag = acqTCDOL[i];
                // A tag byte missing from the table throws KeyNotFoundException, and a list that
                // ends partway through a field runs past the array.
                var mapping = Mappings[tag];
                i++;
                if (mapping.Format.Equals(DOLFormat.LargeTag))
                {
                    tag = acqTCDOL[i];
                    mapping = mapping.SubMappings[tag];
                    i++;
                }
                var length = acqTCDOL[i];
                i++;

                // When the chosen document is null, value stays empty and the field becomes pure
                // padding.
                var doc = mapping.DataSource.Equals(DOLDataSource.Request) ? request : response;
                string value = string.Empty;
                if(doc != null)
                {
                    // Searches the whole document, not just direct children, and takes the first
                    // match.
                    var element = doc.Descendants(Constants.ep2Namespace + mapping.Name).FirstOrDefault();
                    if (element == null)
                    {
                        // Only AppPAN has a fallback, the pan argument; any other missing element
                        // encodes as an empty value.
                        value = mapping.Name == "AppPAN" ? pan : "";
                    }
                    else
                    {
                        value = element.Value;
                    }

                }
                
                AddField(ref result, value, mapping, length);
            }

            return result.ToArray();
        }

        /// <summary>
        /// Appends exactly length bytes to result, whatever the size of the encoded value.
        /// </summary>
        private static void AddField(ref List<byte> result, string value, DolMapping dolMapping, byte length)
        {
            byte[] dolValue;
            switch (dolMapping.Format)
            {
                case DOLFormat.Numeric:
                    // Numeric text is read as hex digits, so decimal digits turn into packed BCD:
                    // "123" becomes {0x01, 0x23}.
                    dolValue = Conversion.HexStringToByteArrayLeftPadded(value, "0");
                    break;
                case DOLFormat.CompressedNumeric:
                    // Odd-length digits get an F nibble: "1234567" becomes {0x12, 0x34, 0x56,
                    // 0x7F}.
                    dolValue = Conversion.HexStringToByteArrayRightPadded(value);
                    break;
                case DOLFormat.Binary:
                    // Binary element text is expected to be Base64. An empty string decodes to no
                    // bytes, and invalid text throws FormatException.
                    dolValue = Convert.FromBase64String(value);
                    break;
                case DOLFormat.AlphaNumeric:
                    dolValue = new UTF8Encoding().GetBytes(value);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Numeric fields are left-padded with 0x00 so the number keeps its value: {0x01, 0x23}
            // at length 4 becomes {0x00, 0x00, 0x01, 0x23}. Compressed numeric fields are
            // right-padded with 0xFF, and the others with 0x00.
            if (dolValue.Length < length)
            {
                // pad

                switch (dolMapping.Format)
                {
                    case DOLFormat.Numeric:
                        dolValue = PadLeft(dolValue, length);
                        break;
                    case DOLFormat.CompressedNumeric:
                        dolValue = PadRight(dolValue, length, 0xff);
                        break;
                    default:
                        dolValue = PadRight(dolValue, length);
                        break;
                }
            }
            // Numeric fields keep their rightmost bytes, so {0x12, 0x34, 0x56} at length 2 becomes
            // {0x34, 0x56}. Every other format keeps its leftmost bytes.
            if (dolValue.Length > length)
            {
                // Cut
                if (dolMapping.Format == DOLFormat.Numeric)
                {
                    // Cut from left
                    dolValue = dolValue.Skip(dolValue.Length - length).Take(length).ToArray();
                }
                else
                {
                    dolValue = dolValue.Take(length).ToArray();
                }
            }


            for (int index = 0; index < length; index++)
            {
                result.Add(dolValue[index]);
            }
        }

        /// <summary>
        /// Copies source to the front and fills the rest with padValue. It is only called when
        /// source is shorter than length.
        /// </summary>
        private static byte[] PadRight(byte[] source, int length,byte padValue = 0)
        {
            var result = new byte[length];
            int i = 0;
            for(;i< source.Length;i++)
            {
                result[i] = source[i];
            }

            for(;i < length;i++)
            {
                result[i] = padValue;
            }

            return result;
        }

        /// <summary>
        /// Puts c = length - source.Length pad bytes in front and then copies source after them.
        /// </summary>
        private static byte[] PadLeft(byte[] source, int length, byte padValue = 0)
        {
            var result = new byte[length];
            int c = length - source.Length;
            int i = 0;
            for (; i < c; i++)
            {
                result[i] = padValue;
            }

            for (; i < length; i++)
            {
                result[i] = source[i-c];
            }

            return result;
        }
    }
}
