using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Ep2Host;
using Raldatec.EP2.Client.GenericClientInterface.Coi;
using Raldatec.EP2.Client.GenericClientInterface.SiConfig;
using Raldatec.EP2.Client.GenericClientInterface.SiInit;
using Raldatec.EP2.Client.GenericClientInterface.Templates;
using Raldatec.EP2.Client.XmlMessageSender.Coi;
using Raldatec.EP2.Model.DataDictionary.Common;
using Raldatec.EP2.Common.Types;
using Xunit;

namespace Raldatec.EP2.Client.Tests
{
    [Collection(HostCollection.Name)]
    public class ConfigurationTests
    {
        private readonly HostFixture fixture;

        public ConfigurationTests(HostFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void RunInitialisation_AddsAcquirerConfigurationAndApplications()
        {
            var terminal = TerminalTemplates.CardPresent(HostFixture.TerminalId, HostFixture.MerchantId, 1, 77, HostFixture.TerminalSecretBase64, null);

            var response = SiInitClient.CreateInstance(fixture.TerminalContext()).SetTerminal(terminal).RunInitialisation(HostFixture.AcquirerId);

            Assert.Null(response.ErrorNotification);
            Assert.Equal("sessend", response.LastResponseXml.Root.Elements().First().Name.LocalName);
            Assert.True(terminal.AcquirerConfigDatas.ContainsKey(HostFixture.AcquirerId));
            var application = terminal.AcquirerApplications[HostFixture.AcquirerId].First();
            Assert.Equal(HostFixture.Aid, application.Aid);
            Assert.NotEmpty(application.AcquirerTransactionCertificateDataObjectList);
        }

        [Fact]
        public void RunInitialisation_ASecondTime_ReplacesTheAcquirerConfiguration()
        {
            var terminal = fixture.NewInitialisedTerminal();

            var response = SiInitClient.CreateInstance(fixture.TerminalContext()).SetTerminal(terminal).RunInitialisation(HostFixture.AcquirerId);

            Assert.Null(response.ErrorNotification);
            Assert.Same(response.Typed.AcquirerConfigData, terminal.AcquirerConfigDatas[HostFixture.AcquirerId]);
        }

        [Fact]
        public void RunInitialisation_WithAnotherComponentSecret_EndsInAnErrorNotification()
        {
            var terminal = TerminalTemplates.CardPresent(HostFixture.TerminalId, HostFixture.MerchantId, 1, 77, HostFixture.TerminalSecretBase64, null);

            var response = SiInitClient.CreateInstance(fixture.Context(HostFixture.TerminalId, new byte[16])).SetTerminal(terminal).RunInitialisation(HostFixture.AcquirerId);

            Assert.Equal(ErrorCode.SecurityError, response.ErrorNotification.ErrorCode);
            Assert.Null(response.Typed);
            Assert.Empty(terminal.AcquirerApplications);
        }

        [Fact]
        public void RunConfiguration_GivesWhereTheAcquirerInitialises()
        {
            var response = SiConfigClient.CreateInstance(fixture.TerminalContext()).SetTerminalId(HostFixture.TerminalId).RunConfiguration(1);

            var initServer = response.Typed.AcquirerInitServerData.Single();
            Assert.Equal(HostFixture.AcquirerId, initServer.AcquirerId);
            Assert.Equal(fixture.Host.Port, initServer.InitServerCommunicationAddress.InternetPort);
        }

        [Fact]
        public void RunConfiguration_AnswersAResetNotificationWithAResetAcknowledgement()
        {
            var store = Path.Combine(Path.GetTempPath(), "ep2host-test-" + Guid.NewGuid().ToString("N"));
            using (var host = new Ep2HostServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "host-data.xml"), store))
            {
                host.Repository.RegisterRequestProcessorFactory(Ep2Interface.SiConfig, new ProcessorFactory(() => new ResetTerminalProcessor(host)));
                host.Start();
                var context = fixture.TerminalContext();
                context.EndPoint = new System.Net.DnsEndPoint("127.0.0.1", host.Port);

                var response = SiConfigClient.CreateInstance(context).SetTerminalId(HostFixture.TerminalId).RunConfiguration(1);

                Assert.Null(response.ErrorNotification);
                Assert.Equal(new[] { "sessstart", "resettrmack" }, host.Received.Select(x => x.Root.Elements().First().Name.LocalName));
            }
        }

        /// <summary>
        /// A service centre that asks the terminal to reset, then ends the session.
        /// </summary>
        private class ResetTerminalProcessor : SessionProcessorBase
        {
            public ResetTerminalProcessor(Ep2HostServer host) : base(host)
            {
            }

            protected override IEnumerable<XDocument> Start(HostRequest request)
            {
                var ids = new object[] { new XElement(Ep2 + "SCID", 1), new XElement(Ep2 + "TrmID", HostFixture.TerminalId) };
                yield return Message(request.Version, "resettrmntf", ids);
                var now = DateTime.Now;
                yield return Message(request.Version, "sessend", ids,
                    new XElement(Ep2 + "LocDate", now.ToString("yyyyMMdd")), new XElement(Ep2 + "LocTime", now.ToString("HHmmss")));
            }
        }

        [Fact]
        public void SendCoiThenReceiveCoi_ReturnsTheConfigurationSent()
        {
            var terminal = TerminalTemplates.CardPresent(HostFixture.TerminalId, HostFixture.MerchantId, 1, 77, HostFixture.TerminalSecretBase64, null);
            terminal.TerminalConfigData.AdminRemark = "remark " + Guid.NewGuid().ToString("N").Substring(0, 8);
            var coi = CoiClient.CreateInstance(fixture.Context("1", HostFixture.ServiceCenterSecret)).SetTerminal(terminal);

            var sent = coi.SendCoi(HostFixture.AcquirerId, 1, DataProcessingCommand.Download, ConfigDataObject.TerminalConfigurationData);
            var received = coi.ReceiveCoi(HostFixture.AcquirerId, 1, ConfigDataObject.TerminalConfigurationData);

            Assert.Equal(HostFixture.AcquirerId, sent.ResponseMessage.AcquirerId);
            Assert.Equal(terminal.TerminalConfigData.AdminRemark, received.ResponseMessage.TerminalConfigData.AdminRemark);
            // The component secret reached the host encrypted, not as the terminal's secret.
            var secretSeen = fixture.Host.Received.Last(x => x.Descendants().Any(e => e.Name.LocalName == "CompSecret"))
                .Descendants().First(e => e.Name.LocalName == "CompSecret").Value;
            Assert.NotEqual(HostFixture.TerminalSecretBase64, secretSeen);
        }

        [Fact]
        public void FileBasedCoi_SendsTheTerminalFileAndReceivesItBack()
        {
            var sender = new FileBasedCoiXmlMessageSender(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "coi-files"), HostFixture.Version)
            {
                ConnectionTimeout = TimeSpan.FromSeconds(10),
                ReadTimeout = TimeSpan.FromSeconds(30)
            };
            var endPoint = fixture.Context("1", HostFixture.ServiceCenterSecret).EndPoint;

            var ack = XDocument.Parse(sender.SendCOI(new FileBasedSendCoiRequest
            {
                AcquirerEndPoint = endPoint, AcquirerPublicKey = fixture.Host.Data.PublicKey, Ep2Version = HostFixture.Version,
                SCComponentSecret = HostFixture.ServiceCenterSecret, SCId = "1", TerminalId = HostFixture.TerminalId,
                ConfigDataObject = ConfigDataObject.TerminalConfigurationData, CommunicationType = CommunicationType.APDU_T1
            }));
            var response = XDocument.Parse(sender.ReceiveCOI(new FileBasedReceiveCoiRequest
            {
                AcquirerEndPoint = endPoint, AcquirerPublicKey = fixture.Host.Data.PublicKey, Ep2Version = HostFixture.Version,
                SCComponentSecret = HostFixture.ServiceCenterSecret, SCId = "1", TerminalId = HostFixture.TerminalId,
                ConfigDataObject = ConfigDataObject.TerminalConfigurationData
            }));

            Assert.Equal("cfgdataack", ack.Root.Elements().First().Name.LocalName);
            Assert.Equal("Configured from file", response.Descendants().First(e => e.Name.LocalName == "AdminRem").Value);
        }
    }
}
