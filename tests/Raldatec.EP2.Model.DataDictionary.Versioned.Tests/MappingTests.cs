using System;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Xunit;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Tests
{
    public class MappingTests
    {
        /// <summary>
        /// Each version's mapper builds its AutoMapper configuration and runs AssertConfigurationIsValid while it is constructed.
        /// </summary>
        [Theory]
        [InlineData(typeof(_0501.Mapping.GenericMapper0501))]
        [InlineData(typeof(_0510.Mapping.GenericMapper0510))]
        [InlineData(typeof(_0520.Mapping.GenericMapper0520))]
        [InlineData(typeof(_0530.Mapping.GenericMapper0530))]
        [InlineData(typeof(_0531.Mapping.GenericMapper0531))]
        [InlineData(typeof(_0600.Mapping.GenericMapper0600))]
        [InlineData(typeof(_0610.Mapping.GenericMapper0610))]
        [InlineData(typeof(_0620.Mapping.GenericMapper0620))]
        [InlineData(typeof(_0630.Mapping.GenericMapper0630))]
        [InlineData(typeof(_0700.Mapping.GenericMapper0700))]
        [InlineData(typeof(_0710.Mapping.GenericMapper0710))]
        [InlineData(typeof(_0720.Mapping.GenericMapper0720))]
        [InlineData(typeof(_0730.Mapping.GenericMapper0730))]
        public void VersionMappingIsValid(Type mapperType)
        {
            var mapper = (GenericMapper)Activator.CreateInstance(mapperType, ModelSetup.Log, ModelSetup.Extensions, ModelSetup.Internationalization);

            Assert.NotNull(mapper);
        }

        /// <summary>
        /// 0501 and older name the e-commerce communication type 6 where the model names it 7; a
        /// config data request goes out with the old number and comes back with the model's.
        /// </summary>
        [Fact]
        public void ConfigDataRequestCommunicationTypeTravelsIn0501Numbers()
        {
            var mapper = new _0501.Mapping.GenericMapper0501(ModelSetup.Log, ModelSetup.Extensions, ModelSetup.Internationalization);
            var request = new Unversioned.Messages.COI.ConfigDataRequest { AcquirerId = 19, CommunicationType = 7, ConfigDataObject = "TRM", DataRequestType = 1, TerminalId = "ABCD1234" };

            var versioned = mapper.MapOutgoing<Unversioned.Messages.COI.ConfigDataRequest, _0501.Messages.COI.ConfigDataRequestMessage>(request);
            var back = mapper.MapIncoming<Unversioned.Messages.COI.ConfigDataRequest>(versioned);

            Assert.Equal((short?)6, versioned.ConfigDataRequest.CommunicationType);
            Assert.Equal((short?)7, back.CommunicationType);
        }
    }
}
