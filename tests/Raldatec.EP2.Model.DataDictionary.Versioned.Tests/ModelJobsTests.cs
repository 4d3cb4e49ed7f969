using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.Security;
using Xunit;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Tests
{
    public class ModelJobsTests
    {
        // Building a repository loads and checks every version's model and mapping; one per test run.

        private static SessionStart Request(string version) => new SessionStart { Ep2SpecVersion = version, AcquirerId = 19, ConfigDownloadMode = 1, TerminalId = "ABCD1234", MessageNumber = 7 };

        private static XDocument Serialize(string version, SessionStart request) => ModelSetup.Client.Value.GetSiInitSerializer(version).SerializeSessionStart(request).Xml;

        private static SessionStart Deserialize(string version, XDocument xml) =>
            ModelSetup.Server.Value.GetSiInitSerializer(version).DeserializeSessionStart(xml, new List<EncryptedDataElementExpanded>());

        [Theory]
        [InlineData("0730")]
        [InlineData("0600")]
        public void SessionStartTravelsFromTerminalToServer(string version)
        {
            var back = Deserialize(version, Serialize(version, Request(version)));

            Assert.Equal(19, back.AcquirerId);
            Assert.Equal((short)1, back.ConfigDownloadMode);
            Assert.Equal("ABCD1234", back.TerminalId);
            Assert.Equal((short)7, back.MessageNumber);
            Assert.Equal(version, back.Ep2SpecVersion);
        }

        [Fact]
        public void MissingMandatoryElementIsRejectedAsIncompleteParsing()
        {
            var xml = Serialize("0730", Request("0730"));
            xml.Descendants().Single(e => e.Name.LocalName == "TrmID").Remove();

            var error = Assert.Throws<Ep2ErrorException>(() => Deserialize("0730", xml));

            Assert.Equal(ErrorCode.W_INCOMPLETE_PARSING_RESULT, error.ErrorCode);
            Assert.Contains("TrmID", error.Message);
        }

        [Fact]
        public void ValueBreakingItsPatternIsRejectedAsGenericError()
        {
            var xml = Serialize("0730", Request("0730"));
            xml.Descendants().Single(e => e.Name.LocalName == "TrmID").Value = "bad";

            var error = Assert.Throws<Ep2ErrorException>(() => Deserialize("0730", xml));

            Assert.Equal(ErrorCode.E_GENERIC, error.ErrorCode);
            Assert.Contains("TerminalId", error.Message);
        }
    }
}
