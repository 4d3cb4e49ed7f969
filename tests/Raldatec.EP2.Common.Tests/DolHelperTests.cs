/*
 * Tests DolHelper.GenerateDOL, which turns a data object list of tag and length pairs into a byte
 * string. Each value is taken from the request or response document. A PAN given as a parameter
 * fills in a missing AppPAN, a missing document gives zero bytes, and an unknown tag throws. The
 * request and response come from test data files.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Xunit;

namespace Raldatec.EP2.Common.Tests
{
    public class DolHelperTests
    {
        /// <summary>
        /// Each read loads a new copy, so a test that edits the request does not change it for the
        /// others.
        /// </summary>
        private static XDocument Request => XDocument.Load(TestData.Path("dol-request.xml"));
        private static XDocument Response => XDocument.Load(TestData.Path("dol-response.xml"));

        [Fact]
        public void DolTakesEachEntryFromRequestOrResponse()
        {
            // AmtAuth(6) TrxCurrC(2) TrxDate(3) AppPAN(8) AuthRespC(2) TVR(5) TrmID(8)
            var tcDol = Conversion.HexStringToByteArray("9f0206" + "5f2a02" + "9a03" + "5a08" + "8a02" + "9505" + "9f1c08");

            // The output is the value of each entry in list order, each exactly its list length.
            var dol = DolHelper.GenerateDOL(Request, Response, tcDol);

            Assert.Equal(
                "000000001250" + "0756" + "240315" + "4761739001010010" + "3030" + "0000008000" + "3132333435363738",
                dol.ByteArrayToHexString());
        }

        [Fact]
        public void PanParameterStandsInForAMissingAppPanAndIsPaddedWithF()
        {
            var request = Request;
            // With AppPAN removed, the PAN has to come from the parameter.
            request.Root.Element(Constants.ep2Namespace + "authreq").Element(Constants.ep2Namespace + "AppPAN").Remove();

            // The 13-digit PAN fills only 13 of the 16 nibbles of the 8-byte entry, so three F
            // nibbles are appended.
            var dol = DolHelper.GenerateDOL(request, Response, Conversion.HexStringToByteArray("5a08"), "4761739001010");

            Assert.Equal("4761739001010fff", dol.ByteArrayToHexString());
        }

        [Fact]
        public void MissingDocumentGivesZeroFilledEntries()
        {
            // With no response, entries are zero-filled: 3 bytes for the first tag and 2 for the
            // second give 5 zero bytes, that is ten zeros in hex.
            var dol = DolHelper.GenerateDOL(Request, null, Conversion.HexStringToByteArray("9f0203" + "8902"));

            Assert.Equal("0000000000", dol.ByteArrayToHexString());
        }

        [Fact]
        public void UnknownTagIsRefused()
        {
            // A tag the helper does not know throws from its lookup instead of being skipped or
            // zero-filled.
            Assert.Throws<KeyNotFoundException>(() => DolHelper.GenerateDOL(Request, Response, new byte[] { 0x9F, 0x7F, 0x01 }));
        }
    }
}
