/*
 * Pulls the PAN and the expiry date (year then month, four digits) out of track 2 text. It strips
 * start and end sentinels and filler characters, then splits at the field separator. Its two
 * helpers each return one half of the result.
 */
using System;
using System.Linq;

namespace Raldatec.EP2.Common
{
    public static class TrackDataHelper
    {
        public const string ExpDateFormat = "yyMM";
        public static Tuple<string, string> GetPanAndExpDateFromTrack2(string track2Data)
        {
            if (track2Data == null)
                return null;

            // These characters are removed in both cases before the separator is looked for, so
            // they never end up in the PAN or the date.
            track2Data = track2Data.Contains(";") ? track2Data.Replace(";", string.Empty) : track2Data;
            track2Data = track2Data.Contains("B") ? track2Data.Replace("B", string.Empty) : track2Data;
            track2Data = track2Data.Contains("b") ? track2Data.Replace("b", string.Empty) : track2Data;
            track2Data = track2Data.Contains("?") ? track2Data.Replace("?", string.Empty) : track2Data;
            track2Data = track2Data.Contains("F") ? track2Data.Replace("F", string.Empty) : track2Data;
            track2Data = track2Data.Contains("f") ? track2Data.Replace("f", string.Empty) : track2Data;
            char? separator = null;
            // The first separator found in the order D, d, = is used. For example,
            // ";1111222233334444=2512101?" gives PAN "1111222233334444" and date "2512".
            if (track2Data.Contains("D"))
            {
                separator = 'D';
            }
            else if (track2Data.Contains("d"))
            {
                separator = 'd';
            }
            else if (track2Data.Contains("="))
            {
                separator = '=';
            }

            // With no separator, the whole cleaned string is returned as the PAN and the date is
            // null.
            if (!separator.HasValue)
                return new Tuple<string, string>(track2Data, null);

            var parts = track2Data.Split(separator.Value);

            var pan = parts[0];

            string expDate = null;
            if (parts.Length > 1)
            {
                // The date is the first four characters after the separator; a shorter remainder
                // gives null.
                expDate = parts[1].Length >= 4 ? parts[1].Substring(0, ExpDateFormat.Length) : null;
            }

            return new Tuple<string, string>(pan, expDate);
        }
        /// <summary>
        /// A null input gives null through the null-conditional operator.
        /// </summary>
        public static string GetPanFromTrack2(string track2Data)
        {
            return GetPanAndExpDateFromTrack2(track2Data)?.Item1;
        }
        public static string GetExpDateFromTrack2(string track2Data)
        {
            return GetPanAndExpDateFromTrack2(track2Data)?.Item2;
        }
    }
}
