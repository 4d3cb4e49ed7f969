/*
 * Splits track 2 text into PAN, expiry, service code and discretionary data, after checking its
 * shape against Track2Regex.
 */
using System.Text.RegularExpressions;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Serialization
{
	public static class Track2Parser
	{
		/// <summary>
		/// Accepts nine to nineteen digits, an uppercase D, then YYMM with the month from 01 to 12,
		/// up to 26 more digits, and an optional trailing F.
		/// </summary>
		public const string Track2Regex = "^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$";

		public static Track2Data Parse(string track2Data)
		{
			if (string.IsNullOrEmpty(track2Data))
			{
				return null;
			}

			if (!Regex.IsMatch(track2Data, Track2Regex))
			{
				throw new Ep2ErrorException(ErrorCode.InvalidDataElementTextValueFormat, "Invalid track2data.");
			}

			var parts = track2Data.Split('d', 'D');
			var pan = parts[0];
			var expirationYear = short.Parse(parts[1].Substring(0, 2));
			var expirationMonth = short.Parse(parts[1].Substring(2, 2));
			var discretionaryData = string.Empty;
			short? serviceCode = null;

			// For 123456789D2512101123F the result is PAN 123456789, year 25, month 12, service
			// code 101, and discretionary data 123 once the F is dropped. With fewer than seven
			// characters after the D, only the date is read.
			if (parts[1].Length >= 7)
			{
				serviceCode = TryParse(parts[1].Substring(4, 3));
				discretionaryData = parts[1].Substring(7);
				if (discretionaryData.ToUpper().EndsWith("F"))
				{
					discretionaryData = discretionaryData.Substring(0, discretionaryData.Length - 1);
				}
			}

			return new Track2Data
			{
				Pan = pan,
				ExpirationMonth = expirationMonth,
				ExpirationYear = expirationYear,
				ServiceCode = serviceCode,
				DiscretionaryData = discretionaryData
			};
		}

		private static short? TryParse(string value)
		{
			short result;
			if (!short.TryParse(value, out result))
			{
				return null;
			}

			return result;
		}
	}
}
