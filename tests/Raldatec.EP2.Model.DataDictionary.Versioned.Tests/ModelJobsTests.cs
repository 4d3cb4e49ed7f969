using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.Security;
using Xunit;
using Versioned0730 = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SIINIT;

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

        /// <summary>
        /// The stream serializer lets the extension mappers add their data to every container it
        /// writes, the nested ones as well as the root.
        /// </summary>
        [Fact]
        public void StreamSerializerAddsExtensionsToNestedContainers()
        {
            var extensions = new RecordingExtensionMapper();
            var message = new Versioned0730.SessionStartMessage { SessionStart = new Versioned0730.SessionStart { AcquirerId = 19, ConfigDownloadMode = 1, TerminalId = "ABCD1234" } };

            using (var serializer = new Ep2XmlStreamSerializer(new RepositoryWithExtensions(extensions), ModelSetup.Log))
            {
                Assert.Null(serializer.StartSerialization(message, new MemoryStream()));
            }

            Assert.Equal(new object[] { message, message.SessionStart }, extensions.Containers);
        }

        private class RepositoryWithExtensions : IEp2ModelRepositorySerializer
        {
            private readonly IEp2ModelRepositorySerializer model = (IEp2ModelRepositorySerializer)ModelSetup.Server.Value;
            private readonly IEp2ModelExtensionFrontendMapper extensions;

            public RepositoryWithExtensions(IEp2ModelExtensionFrontendMapper extensions) => this.extensions = extensions;

            public Deviations Deviations => model.Deviations;
            public IReadOnlyCollection<Ep2DataElement> GetDataElements(Type type) => model.GetDataElements(type);
            public IReadOnlyCollection<Ep2DataElement> GetEncryptedDataElements(Type type) => model.GetEncryptedDataElements(type);
            public List<Tuple<string, XNamespace>> GetAdditionalXmlNamespacesForMessage(Type type) => model.GetAdditionalXmlNamespacesForMessage(type);
            public IReadOnlyCollection<IEp2ModelExtensionFrontendMapper> GetEp2ExtensionFrontendMappersForAdditionalSerialization(Type type) => new[] { extensions };
            public IEp2ExtensionSerializer GetExtensionSerializer(Ep2Interface ep2Interface, string ep2Version) => model.GetExtensionSerializer(ep2Interface, ep2Version);
        }

        private class RecordingExtensionMapper : IEp2ModelExtensionFrontendMapper
        {
            public readonly List<object> Containers = new List<object>();

            public void SetAdditionalExtensionsForSerialization(Ep2Container ep2ModelObject) => Containers.Add(ep2ModelObject);
            public Ep2ExtensionModelObjectBase Map(Ep2Container ep2ModelObject) => throw new NotSupportedException();
            public Ep2Container Map(string ep2Version, Ep2ExtensionModelObjectBase domainObject) => throw new NotSupportedException();
            public void SetExtensionValuesInDomainObject(object domainObject) => throw new NotSupportedException();
            public void PrepareModelForMapping(object domainObject) => throw new NotSupportedException();
        }
    }
}
