using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;

namespace Raldatec.EP2.Model.Common
{
    /// <summary>
    /// Common extension methods.
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// Shift width for one hex digit; each character supplies four bits of the current byte.
        /// </summary>
        private const int BYTE_2BASIS = 4;


        /// <summary>
        /// Converts a string provided in Hex format to a byte array.
        /// If the byte array has an uneven number of bytes, the value will be padded with 0.
        /// </summary>
        /// <param name="s">Byte array as Hex string</param>
        /// <param name="padRight">Left or right side of the Hex string, right inserts a pad at the end</param>
        /// <param name="padChar">Character to use for padding</param>
        /// <returns>byte[] representation of Hex string</returns>
        public static byte[] ConvertHexStringToByteArray(this string s, bool padRight = false, char padChar = '0')
        {
            if (s == null)
            {
                return null;
            }

            // An odd-length string is padded to whole bytes, so "ABC" becomes "0ABC" by default,
            // or "ABC0" with padRight, giving two bytes.
            if ((s.Length % 2) != 0)
            {
                s = padRight ? s + padChar : padChar + s;
            }

            // Sized after padding, so the length is always even here; an empty string yields an
            // empty array.
            byte[] result = new byte[s.Length / 2];

            byte currentByte = 0;

            for (int index = 0; index < s.Length; index++)
            {
                char c = s[index];

                int radix;
                if (('0' <= c) && (c <= '9'))
                {
                    radix = (byte)(c - '0');
                }
                else if (('a' <= c) && (c <= 'f'))
                {
                    radix = (byte)((c - 'a') + 0x0a);
                }
                else if (('A' <= c) && (c <= 'F'))
                {
                    radix = (byte)((c - 'A') + 0x0a);
                }
                else
                {
                    // Any character outside 0-9, a-f and A-F aborts the whole conversion; no
                    // partial result is returned.
                    throw new ArgumentOutOfRangeException(string.Format("bad HEX string {0}", s));
                }

                // The byte is assembled high nibble first: "3F" gives 0x03, then (0x03 << 4) |
                // 0x0F = 0x3F.
                currentByte = (byte)((currentByte << BYTE_2BASIS) | radix);

                // Write back every second byte on nibble
                if ((index & 1) != 0)
                {
                    // Odd indices close a byte, so character pairs (0,1), (2,3) and so on map to
                    // result[0], result[1] and so on.
                    result[index / 2] = currentByte;

                    // Process next byte
                    currentByte = 0;
                }
            }

            return result;
        }




        /// <summary>
        /// Converts a byte array of up to 8 bytes into an Int64, with the least significant octet
        /// as the first entry in the array.
        /// If the array is shorter, it will be padded at the end with 0, but not in the middle.
        /// (e.g. byte representation of 0x0000000000000022 will look like [0x22,0,0,0,0,0,0,0])
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static long ByteArrayToLongLSBFirst(this byte[] value)
        {
            if (value == null)
            {
                throw new ArgumentNullException();
            }

            if (value.Length > 8)
            {
                throw new ArgumentOutOfRangeException();
            }

            // Missing high-order bytes stay zero, so [0x22] reads as 0x22 and [0x34, 0x12] as
            // 0x1234.
            var bytes = new byte[8];
            Array.Copy(value, bytes, value.Length);
            // BitConverter follows the machine byte order; reversing on big-endian hosts keeps the
            // input read as least significant byte first.
            if (!BitConverter.IsLittleEndian)
                bytes = bytes.Reverse().ToArray();
            // With eight bytes and the top bit of the last byte set, the result is negative.
            return BitConverter.ToInt64(bytes, 0);
        }






        /// <summary>
        /// Checks if an object is of type IList by providing a second type.
        /// Example: myObject.IsIList<string>().
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="val"></param>
        /// <returns></returns>
        public static bool IsIList<T>(this object val)
        {
            if (val == null)
                return false;

            return IsIList<T>(val.GetType());
        }




        /// <summary>
        /// Checks if a type is of type IList by providing a second type.
        /// Example: typeof(myClass).IsIList<vardouble>()
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool IsIList<T>(this Type type)
        {
            // Only constructed generic types qualify, so arrays and non-generic lists give false
            // even though arrays implement IList<T>.
            if (!type.IsGenericType) return false;

            if (!type.GetInterfaces().Any(i => i.IsGenericType
                && (i.GetGenericTypeDefinition() == typeof(IList<>)))) return false;

            Type[] arguments = type.GetGenericArguments();
            // Matches on the type's own single generic argument, not on the IList<> interface's
            // argument, and accepts derived element types.
            return arguments.Length == 1 && typeof(T).IsAssignableFrom(arguments[0]);
        }


        /// <summary>
        /// Checks if the contactless kernel ID represents the EMV Kernel 2.
        /// </summary>
        /// <param name="contactlessKernelId"></param>
        /// <returns></returns>
        public static bool IsKernel2(this byte[] contactlessKernelId)
        {
            // Null or empty IDs are reported as not kernel 2; only the first byte identifies the
            // kernel.
            if (contactlessKernelId == null)
            {
                return false;
            }

            if (contactlessKernelId.Length == 0)
            {
                return false;
            }

            return contactlessKernelId[0] == (byte) 0x02;
        }

        /// <summary>
        /// Checks if the contactless kernel ID represents the EMV Kernel 2.
        /// </summary>
        /// <param name="contactlessKernelId"></param>
        /// <returns></returns>
        public static bool IsKernel2(this short contactlessKernelId)
        {
            return contactlessKernelId == 2;
        }

        /// <summary>
        /// Checks if the contactless kernel ID represents the EMV Kernel 3.
        /// </summary>
        /// <param name="contactlessKernelId"></param>
        /// <returns></returns>
        public static bool IsKernel3(this byte[] contactlessKernelId)
        {
            if (contactlessKernelId == null)
            {
                return false;
            }

            if (contactlessKernelId.Length == 0)
            {
                return false;
            }

            return contactlessKernelId[0] == (byte)0x03;
        }

        /// <summary>
        /// Checks if the contactless kernel ID represents the EMV Kernel 3.
        /// </summary>
        /// <param name="contactlessKernelId"></param>
        /// <returns></returns>
        public static bool IsKernel3(this short contactlessKernelId)
        {
            return contactlessKernelId == 3;
        }

        /// <summary>
        /// Checks if the contactless kernel ID represents the EMV Kernel 7.
        /// </summary>
        /// <param name="contactlessKernelId"></param>
        /// <returns></returns>
        public static bool IsKernel7(this byte[] contactlessKernelId)
        {
            if (contactlessKernelId == null)
            {
                return false;
            }

            if (contactlessKernelId.Length == 0)
            {
                return false;
            }

            return contactlessKernelId[0] == (byte)0x07;
        }

        /// <summary>
        /// Checks if the contactless kernel ID represents the EMV Kernel 7.
        /// </summary>
        /// <param name="contactlessKernelId"></param>
        /// <returns></returns>
        public static bool IsKernel7(this short contactlessKernelId)
        {
            return contactlessKernelId == 7;
        }



        /// <summary>
        /// Calculates integer ^ power.
        /// </summary>
        /// <param name="baseNumber"></param>
        /// <param name="power"></param>
        /// <returns></returns>
        public static int IntegerLogarithm(this int baseNumber, int power)
        {
            if (power < 0)
            {
                throw new ArgumentException($"Negative power is not allowed in IntegerLogarith: {power}.", nameof(power) );
            }

            var result = 1;
            for (var currentPower = 0; currentPower < power; currentPower++)
            {
                // Multiplication is unchecked by default, so large results wrap around silently.
                result *= baseNumber;
            }

            return result;
        }


        /// <summary>
        /// Converts a byte array of Compressed Numeric to a decimal digit string.
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string ToCompressedNumeric(this byte[] bytes)
        {
            if (bytes == null)
            {
                return null;
            }

            var result = new StringBuilder(bytes.Length * 2);
            
            foreach (byte b in bytes)
            {
                // Each byte holds two decimal digits, high nibble first: 0x12 gives "12".
                int highByte = (b & 0xf0) >> 4;
                int lowByte = (b & 0x0f);

                // A nibble of 0xF is padding and ends the digits, so [0x12, 0x3F] gives "123".
                if (highByte == 0x0f)
                {
                    break;
                }

                result.Append(highByte);

                if (lowByte == 0x0f)
                {
                    break;
                }

                result.Append(lowByte);
            }

            return result.ToString();
        }




        /// <summary>
        /// Converts a byte array into a hex string, optionally uppercase.
        /// </summary>
        /// <param name="ba">Byte array</param>
        /// <param name="upperCase">Convert to .ToUpper()</param>
        /// <returns></returns>
        public static string ToHexString(this byte[] ba, bool upperCase = true)
        {
            if (ba == null)
            {
                return null;
            }

            // BitConverter yields "0A-FF"; dropping the dashes gives "0AFF", and an empty array
            // gives "".
            string hex = BitConverter.ToString(ba);
            if (upperCase)
            {
                hex = hex.ToUpper();
            }

            return hex.Replace("-", "");
        }

        
    }
}
