/*
 * Represents a magnetic-stripe card whose PAN and expiry date are both parsed from the Track2
 * string through TrackDataHelper. The constructor accepts only five entry modes, and the
 * parameterless constructor picks SpecialInfoSheetOrNoCardObserved. PinCard's PIN-block and
 * expiry-byte helpers call the overrides here, so they also depend on Track2.
 */
using System;
using System.Globalization;
using Raldatec.EP2.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Client.GenericClientInterface.Types.Card
{
    public class MagstripeCard : PinCard
	{
        public short ServiceCode { get; set; }

        public string Track2 { get; set; }
        public string Track3 { get; set; }

        /// <summary>
        /// The <see cref="Common.TerminalVerificationResults"/> value
        /// </summary>
        public byte[] TerminalVerificationResults { get; set; }

        public MagstripeCard() : this(PosEntryMode.SpecialInfoSheetOrNoCardObserved)
        {
            
        }

        public MagstripeCard(PosEntryMode posEntryMode) : base(posEntryMode)
        {
            // Any mode outside the five listed throws ArgumentException, so the object is never
            // returned to the caller even though the PinCard constructor has already run.
            if (posEntryMode != PosEntryMode.MagneticStripe
                && posEntryMode != PosEntryMode.SpecialInfoSheetOrNoCardObserved
                && posEntryMode != PosEntryMode.ContactlessMagstripeFullTrackAfterTapToChip
                && posEntryMode != PosEntryMode.AllCapableOrKeyEntryContactlessMagstripeFullTrack
                && posEntryMode != PosEntryMode.ContactlessMagstripeWithContactChipProblem)
            {
                throw new ArgumentException(
                    $@"PosEntryMode {posEntryMode} not supported for magstripe cards.",
                    nameof(posEntryMode));
            }
        }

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

            var t = DateTime.ParseExact(expDateString, TrackDataHelper.ExpDateFormat, System.Globalization.CultureInfo.InvariantCulture,
                DateTimeStyles.None);
            // Parsed years below 2000 lose their century and are moved into the 2000s, so a parsed
            // 1999 becomes 2099. The day is always the last day of the month, for example 30 for
            // month 4.
            var year = t.Year < 2000 ? (t.Year % 100) + 2000 : t.Year;

            return new ExpirationDate
            {
                Year = (short)year,
                Month = (short)t.Month, //01 - 12
                Day = (short)DateTime.DaysInMonth(t.Year, t.Month),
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
