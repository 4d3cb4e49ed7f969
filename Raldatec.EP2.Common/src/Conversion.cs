/*
 * Converts between hex strings, byte arrays and packed BCD integers. The padded variants fix
 * odd-length hex strings with a leading or trailing nibble before handing off to the strict
 * parser, which rejects odd lengths. DolHelper relies on these for its numeric and
 * compressed-numeric fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Raldatec.EP2.Common
{
	public static class Conversion
	{
		public static byte[] HexStringToByteArray(string hexString)
		{
			if (hexString == null)
				throw new ArgumentNullException("hexString");

			// Each byte needs exactly two hex characters, so an odd length cannot be parsed.
			if ((hexString.Length % 2) != 0)
				throw new ArgumentException("String data length is not a multiple of 2.", "hex");

			// Takes every even index and parses that character and the next one as base 16, so
			// "0A1F" gives {0x0A, 0x1F}. Characters that are not hex make Convert.ToByte throw.
			return (Enumerable.Range(0, hexString.Length))
					.Where(x => x % 2 == 0)
					.Select(x => Convert.ToByte(hexString.Substring(x, 2), 16))
					.ToArray();
		}

		public static byte[] HexStringToByteArray(string hexString, string separator)
		{
			if (hexString == null)
				throw new ArgumentNullException("hexString");

			// Every occurrence of the separator is removed before parsing, so "0A-1F" with "-"
			// becomes "0A1F".
			return HexStringToByteArray(hexString.Replace(separator, null));
		}


		public static byte[] HexStringToByteArray(string hex, char separator)
		{
			return HexStringToByteArray(hex, Convert.ToString(separator));
		}

		/// <summary>
		/// Returns a string, not bytes: an odd-length input gets a trailing "F", so "123" becomes
		/// "123F".
		/// </summary>
		public static string HexStringToCompressedNumericPadded(string hex)
		{
			if (hex == null)
				throw new ArgumentNullException("hex");

			if ((hex.Length % 2) != 0)
			{
				hex = hex + "F";
			}
			return hex;
		}

		/// <summary>
		/// "1234567" becomes "1234567F" and then {0x12, 0x34, 0x56, 0x7F}.
		/// </summary>
		public static byte[] HexStringToByteArrayRightPadded(string hex, string padding = "F")
		{
			if (hex == null)
				throw new ArgumentNullException("hex");

			if ((hex.Length % 2) != 0)
			{
				hex = hex + padding;
			}
			return HexStringToByteArray(hex);
		}

		/// <summary>
		/// "123" becomes "0123" and then {0x01, 0x23}. This keeps the numeric value right-aligned.
		/// </summary>
		public static byte[] HexStringToByteArrayLeftPadded(string hex, string padding = "0")
		{
			if (hex == null)
				throw new ArgumentNullException("hex");

			if ((hex.Length % 2) != 0)
			{
				hex = padding + hex;
			}
			return HexStringToByteArray(hex);
		}

		/// <summary>
		/// A null array gives null rather than an exception.
		/// </summary>
		public static string ByteArrayToHexString(this byte[] data)
		{
			if (data == null)
				return null;

			return ByteArrayToHexString(data, 0, data.Length, string.Empty);
		}

		public static string ByteArrayToHexString(this byte[] data, int offset, int length, string separator)
		{
			if (offset > data.Length)
			{
				throw new ArgumentException(string.Format("Offset ({0}) cannot be greater than array size ({1}).", offset, data.Length));
			}

			// Clamps length to the bytes left after offset, so a length that is too large just
			// stops at the end of the array.
			var len = length <= (data.Length - offset) ? length : (data.Length - offset);
			var builder = new StringBuilder(len * 2);
			for (var i = offset; i < offset + len; i++)
			{
				// Writes lower-case hex with the separator after every byte. The trailing one is
				// removed below, so {0xAB, 0x01} with ":" gives "ab:01".
				builder.AppendFormat("{0:x2}{1}", data[i],separator);
			}

			if (separator != string.Empty && len > 0)
			{
				builder.Remove(builder.Length - separator.Length,separator.Length);
			}

			return builder.ToString();
		}

		/// <summary>
		/// Reads the bytes big-endian, each byte as two decimal digits (high nibble, then low), so
		/// {0x12, 0x34} becomes 1234.
		/// </summary>
		public static int BcdToInt(byte[] bcds)
		{
			int value = 0;
			foreach (var bcd in bcds)
			{
				value *= 100;
				int highValue = bcd >> 4;
				int lowValue = bcd & 0x0F;
				value += highValue * 10 + lowValue;
			}
			return value;
		}

		public static int BcdToInt(byte bcd)
		{
			return BcdToInt(new[] { bcd });
		}

		/// <summary>
		/// Works on the value in groups of two decimal digits from the right, then reverses them.
		/// For example, 1234 becomes {0x34}, then {0x34, 0x12}, then {0x12, 0x34}. The do-while
		/// loop makes 0 come out as {0x00}.
		/// </summary>
		public static byte[] IntToBcd(int value)
		{
			if (value < 0)
				throw new NotSupportedException("Negative numbers");

			int count = 0;
			var temp = value;
			List<byte> result = new List<byte>();
			do
			{
				int val = temp % 100;
				result.Add((byte)((val % 10) + ((val / 10) << 4)));
				temp /= 100;
				count++;
			} while (temp > 0);

			result.Reverse();

			return result.ToArray();
		}
	}
}
