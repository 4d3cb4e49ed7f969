/*
 * Checks how TrackDataHelper splits track 2 data into a PAN and a four-digit expiry date. It
 * covers sentinels, the separators '=', 'D' and 'd', short expiry fields, data with no separator
 * and a null track.
 */
using Xunit;

namespace Raldatec.EP2.Common.Tests
{
    public class TrackDataHelperTests
    {
        [Fact]
        public void Track2GivesPanAndExpirationDate()
        {
            // The start and end sentinels ';' and '?' are dropped, and the expiry date is the four
            // digits after '='.
            var result = TrackDataHelper.GetPanAndExpDateFromTrack2(";4761739001010010=22122011143804400000?");

            Assert.Equal("4761739001010010", result.Item1);
            Assert.Equal("2212", result.Item2);
        }

        /// <summary>
        /// Fewer than four digits after the separator give a null expiry date, and with no
        /// separator at all the whole string is the PAN.
        /// </summary>
        [Theory]
        [InlineData("4761739001010010D22122011143804400000F", "4761739001010010", "2212")]
        [InlineData("4761739001010010d2212", "4761739001010010", "2212")]
        [InlineData("4761739001010010=221", "4761739001010010", null)]
        [InlineData("4761739001010010", "4761739001010010", null)]
        public void SeparatorsAndShortData(string track2, string pan, string expDate)
        {
            Assert.Equal(pan, TrackDataHelper.GetPanFromTrack2(track2));
            Assert.Equal(expDate, TrackDataHelper.GetExpDateFromTrack2(track2));
        }

        [Fact]
        public void NoTrack2GivesNoResult()
        {
            // A null track yields a null result rather than an exception.
            Assert.Null(TrackDataHelper.GetPanAndExpDateFromTrack2(null));
        }
    }
}
