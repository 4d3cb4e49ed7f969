// Jobs of the ep2 client (002) and the RAF collector module (005) against the ep2 host replacement
// (stubs/Ep2Host), which this program starts in-process on 127.0.0.1 (free port):
// initialisation (SiInit), configuration (SiConfig), COI send/receive (direct and from files),
// two authorisations (one approved, one declined) and a reversal, a hook that changes the amount
// the host sees, a data submission of three authorisations and the RAF holding the two approved,
// and one run of the RAF collector module with two merchants (the second one's acquirer disabled).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using Ep2Host;
using Raldatec.EP2.Client.GenericClientInterface.Coi;
using Raldatec.EP2.Client.GenericClientInterface.Fe;
using Raldatec.EP2.Client.GenericClientInterface.Hooks.XmlTransform;
using Raldatec.EP2.Client.GenericClientInterface.MiRec;
using Raldatec.EP2.Client.GenericClientInterface.MiSubm;
using Raldatec.EP2.Client.GenericClientInterface.SiConfig;
using Raldatec.EP2.Client.GenericClientInterface.SiInit;
using Raldatec.EP2.Client.GenericClientInterface.Templates;
using Raldatec.EP2.Client.GenericClientInterface.Types;
using Raldatec.EP2.Client.XmlMessageSender.Coi;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.RafCollector.Module;

static class Program
{
    const string Version = "0730";
    const long AcquirerId = 1234;
    const long ServiceCenterId = 1;
    const string TerminalId = "12345678";
    const string MerchantId = "3000000000001";
    const string Aid = "A0000000041010";
    const string TerminalSecret = "ESIzRFVmd4iZAKq7zN3u/w==";
    static readonly byte[] ServiceCenterSecret = Enumerable.Repeat((byte)0x5c, 16).ToArray();
    static readonly byte[] PmsSecret = Enumerable.Repeat((byte)0x77, 16).ToArray();
    static readonly byte[] IssuerMasterKey = Convert.FromBase64String("ASNFZ4mrze/+3LqYdlQyEA==");

    static Ep2HostServer host;

    static int Main()
    {
        var dir = AppDomain.CurrentDomain.BaseDirectory;
        var store = Path.Combine(dir, "host-store");
        if (Directory.Exists(store))
            Directory.Delete(store, true);

        using (host = new Ep2HostServer(Path.Combine(dir, "data", "host-data.xml"), store).Start())
        {
            Console.WriteLine($"ep2 host replacement on 127.0.0.1:{host.Port}");
            var terminal = TerminalTemplates.CardPresent(TerminalId, MerchantId, ServiceCenterId, 77, TerminalSecret, null);

            Console.WriteLine("== SiInit: RunInitialisation");
            var init = SiInitClient.CreateInstance(Context(TerminalId, Convert.FromBase64String(TerminalSecret)))
                .SetTerminal(terminal)
                .RunInitialisation(AcquirerId);
            Console.WriteLine($"{init.Xmls.Count} messages; acquirer '{init.Typed.AcquirerConfigData?.Name}'; applications: " +
                              string.Join(", ", terminal.AcquirerApplications[AcquirerId].Select(a => $"{a.Aid} ({a.Brand})")));

            Console.WriteLine("== COI: SendCoi and ReceiveCoi");
            terminal.TerminalConfigData.AdminRemark = "Sent by COI";
            var coi = CoiClient.CreateInstance(Context(ServiceCenterId.ToString(), ServiceCenterSecret)).SetTerminal(terminal);
            var sent = coi.SendCoi(AcquirerId, ServiceCenterId, Raldatec.EP2.Common.Types.DataProcessingCommand.Download, Raldatec.EP2.Common.Types.ConfigDataObject.TerminalConfigurationData);
            Console.WriteLine($"sent terminal configuration, acknowledged by acquirer {sent.ResponseMessage.AcquirerId}");
            var received = coi.ReceiveCoi(AcquirerId, ServiceCenterId, Raldatec.EP2.Common.Types.ConfigDataObject.TerminalConfigurationData);
            Console.WriteLine($"received it back: admin remark '{received.ResponseMessage.TerminalConfigData?.AdminRemark}'");

            var files = new FileBasedCoiXmlMessageSender(Path.Combine(dir, "coi-files"), Version)
            {
                ConnectionTimeout = TimeSpan.FromSeconds(10),
                ReadTimeout = TimeSpan.FromSeconds(30)
            };
            var fileAck = XDocument.Parse(files.SendCOI(new FileBasedSendCoiRequest
            {
                AcquirerEndPoint = EndPoint, AcquirerPublicKey = host.Data.PublicKey, Ep2Version = Version,
                SCComponentSecret = ServiceCenterSecret, SCId = ServiceCenterId.ToString(), TerminalId = TerminalId,
                ConfigDataObject = Raldatec.EP2.Common.Types.ConfigDataObject.TerminalConfigurationData, CommunicationType = CommunicationType.APDU_T1
            }));
            var fromFiles = XDocument.Parse(files.ReceiveCOI(new FileBasedReceiveCoiRequest
            {
                AcquirerEndPoint = EndPoint, AcquirerPublicKey = host.Data.PublicKey, Ep2Version = Version,
                SCComponentSecret = ServiceCenterSecret, SCId = ServiceCenterId.ToString(), TerminalId = TerminalId,
                ConfigDataObject = Raldatec.EP2.Common.Types.ConfigDataObject.TerminalConfigurationData
            }));
            Console.WriteLine($"file-based COI: sent coi-files/0730/TCD/12345678.xml, answer {fileAck.Root.Elements().First().Name.LocalName}; received admin remark '" +
                              fromFiles.Descendants().First(e => e.Name.LocalName == "AdminRem").Value + "'");

            Console.WriteLine("== SiConfig: RunConfiguration");
            var config = SiConfigClient.CreateInstance(Context(TerminalId, Convert.FromBase64String(TerminalSecret)))
                .SetTerminalId(TerminalId)
                .RunConfiguration(ServiceCenterId);
            var initServer = config.Typed.AcquirerInitServerData.First();
            Console.WriteLine($"acquirer {initServer.AcquirerId} initialises at {initServer.InitServerCommunicationAddress?.InternetAddress}:{initServer.InitServerCommunicationAddress?.InternetPort}");

            Console.WriteLine("== FE: two cards, a reversal");
            var approvedCard = CardTemplates.EmvContactPinOnline(Guid.NewGuid(), Aid, IssuerMasterKey);
            var declinedCard = CardTemplates.EmvContactPinOnline(Guid.NewGuid(), Aid, IssuerMasterKey);
            declinedCard.Track2EquivalentData = "5100123456789999D2912201000009020009F";
            var fe = FeClient.CreateInstance(Context(TerminalId, Convert.FromBase64String(TerminalSecret))).SetTerminal(terminal);
            var first = fe.SetCard(approvedCard).Authorise(AcquirerId, new Amount(1250, 756, 2));
            Report("card ...9012, CHF 12.50", first);
            var declined = fe.SetCard(declinedCard).Authorise(AcquirerId, new Amount(1250, 756, 2));
            Report("card ...9999 (blocked), CHF 12.50", declined);
            var second = fe.SetCard(approvedCard).Authorise(AcquirerId, new Amount(4000, 756, 2));
            Report("card ...9012, CHF 40.00", second);
            var toReverse = fe.SetCard(approvedCard).Authorise(AcquirerId, new Amount(700, 756, 2));
            var reversal = fe.Reverse(toReverse, ReversalMessageReasonCode.TriggeredByAttendantOrPos);
            Console.WriteLine($"reversal of reference {toReverse.ResponseMessage.TransactionReferenceNumber}: {reversal.ResponseMessage.AuthorisationResult}");

            Console.WriteLine("== Hook: ReplaceNodeTextHook sets AmtAuth to 99999 before sending");
            var hooked = FeClient.CreateInstance(Context(TerminalId, Convert.FromBase64String(TerminalSecret))).SetTerminal(terminal).SetCard(approvedCard)
                .AddHook(new ReplaceNodeTextHook { NodeName = "AmtAuth", NewText = "99999" })
                .Authorise(AcquirerId, new Amount(1250, 756, 2));
            var seen = host.Received.Last(x => x.Descendants().Any(e => e.Name.LocalName == "authreq"));
            Console.WriteLine($"host saw AmtAuth {seen.Descendants().First(e => e.Name.LocalName == "AmtAuth").Value}; " +
                              $"result {hooked.ResponseMessage.AuthorisationResult} ({hooked.ResponseMessage.AuthorisationResponseCode})");

            Console.WriteLine("== MiSubm: SendDsf with three authorisations (one declined), then MiRec: ReceiveRaf");
            var dsf = MiSubmClient.CreateInstance(Context(TerminalId, Convert.FromBase64String(TerminalSecret)))
                .SetTerminal(terminal)
                .AddAuthorisations(new List<AuthorisationConversation> { first, declined, second })
                .SendDsf(AcquirerId);
            Console.WriteLine($"data submission acknowledged for terminal {dsf.ResponseMessage.TerminalId}");
            var raf = MiRecClient.CreateInstance(Context("77", PmsSecret))
                .SetPms(new Pms { PmsId = 77 })
                .ReceiveRaf(AcquirerId, MerchantId, DateTime.Today);
            Console.WriteLine($"RAF of merchant {raf.ResponseMessage.ReconciliationAdviceFileHeader.MerchantId}: " +
                              string.Join(", ", raf.BatchDataReconciliationDetails.Select(d => $"ref {d.TransactionReferenceNumber} {d.TransactionAmount.Value / 100m:0.00}")));

            Console.WriteLine("== RAF collector module: one run, two merchants, second acquirer disabled");
            var work = Path.Combine(dir, "raf-work");
            if (Directory.Exists(work))
                Directory.Delete(work, true);
            Directory.CreateDirectory(work);
            var rafConfiguration = XDocument.Load(Path.Combine(dir, "raf-configuration.xml"));
            foreach (var port in rafConfiguration.Descendants("port"))
                port.Value = host.Port.ToString();
            foreach (var startDate in rafConfiguration.Descendants("start-date"))
                startDate.Value = DateTime.Today.ToString("yyyy-MM-ddT00:00:00");
            rafConfiguration.Save(Path.Combine(work, "raf-configuration.xml"));

            var module = new RafCollectorModule();
            module.Progress += (s, e) => Console.WriteLine($"progress: {e.CompletedFileCount}/{e.TotalFileCount}");
            module.Collect();
            Directory.SetCurrentDirectory(dir);
            foreach (var file in Directory.GetFiles(work, "*.xml", SearchOption.AllDirectories).OrderBy(f => f))
                Console.WriteLine("  " + file.Substring(work.Length + 1));
            var history = XDocument.Load(Path.Combine(work, "77", "file-history.xml"));
            foreach (var entry in history.Root.Elements())
                Console.WriteLine($"history: merchant {entry.Attribute("MerchantId").Value} {entry.Attribute("PeEndDate").Value} {entry.Attribute("Result").Value}");
        }
        return 0;
    }

    static DnsEndPoint EndPoint => new DnsEndPoint("127.0.0.1", host.Port);

    static CommunicationContext Context(string senderIdentifier, byte[] componentSecret) => new CommunicationContext
    {
        EndPoint = EndPoint,
        PublicKey = host.Data.PublicKey,
        PublicKeyFormat = PublicKeyFormat.Format1,
        ComponentSecret = componentSecret,
        SenderIdentifier = senderIdentifier,
        Ep2Version = Version
    };

    static void Report(string what, AuthorisationConversation conversation)
    {
        var response = conversation.ResponseMessage;
        Console.WriteLine($"{what}: {response.AuthorisationResult} ({response.AuthorisationResponseCode}), reference {response.TransactionReferenceNumber}, code {response.AuthorisationCode}, TC {(conversation.AcquirerTransactionCertificate != null ? "yes" : "no")}");
    }
}
