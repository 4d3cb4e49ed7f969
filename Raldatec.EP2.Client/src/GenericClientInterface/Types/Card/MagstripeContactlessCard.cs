/*
 * Represents a contactless magnetic-stripe card with the entry mode fixed to ContactlessMagstripe.
 * Its PAN and expiry date are parsed from Track2 in the same way as in MagstripeCard, but
 * ServiceCode may be null. There is no entry-mode check because callers cannot choose the mode. No
 * method here reads Track3 or the TerminalVerificationResults bytes.
 */
using System;
using System.Globalization;
using Raldatec.EP2.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Client.GenericClientInterface.Types.Card
{
    public class MagstripeContactlessCard : PinCard
	{
        public MagstripeContactlessCard() : base(PosEntryMode.ContactlessMagstripe)
        {
        }

        public short? ServiceCode { get; set; }
        public string Track2 { get; set; }
        public string Track3 { get; set; }

        /// <summary>
        /// The <see cref="Common.TerminalVerificationResults"/> value
        /// </summary>
        public byte[] TerminalVerificationResults { get; set; }

        /// <summary>
        /// returns expiration date
        /// </summary>
        /// <returns></returns>
        public override ExpirationDate GetApplicationExpirationDate()
        {
            var expDateString = TrackDataHelper.GetExpDateFromTrack2(Track2);

            if (expDateString == null)
            {
                return null;
            }

            var t = DateTime.ParseExact(expDateString, TrackDataHelper.ExpDateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None);
            // Parsed years below 2000 lose their century and are moved into the 2000s, so 1995
            // becomes 2095. The day is always the last day of the month, for example 30 for month
            // 4.
            var year = t.Year < 2000 ? (t.Year % 100) + 2000 : t.Year;

            return new ExpirationDate
            {
                Year = (short)year,
                Month = (short)t.Month, //01 - 12
                Day = (short)DateTime.DaysInMonth(t.Year, t.Month)
            };
        }

        /// <summary>
        /// return pan as string
        /// </summary>
        /// <returns></returns>
        public override string GetPan()
        {
            return TrackDataHelper.GetPanFromTrack2(Track2);
        }

        /// <summary>
        /// return pan as bytearray
        /// </summary>
        /// <returns></returns>
        public override byte[] GetPanBytes()
        {
            return Conversion.HexStringToByteArrayRightPadded(GetPan(), "F");
        }
    }
}
