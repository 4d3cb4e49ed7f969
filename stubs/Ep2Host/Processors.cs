// Stand-in for the ep2 acquirer / service-centre host: the request processors of the six ep2
// interfaces. Requests are read with the model's server-side serializers; answers come from the
// host's data file and store by the rules below.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Raldatec.EP2.Common;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.Security;

namespace Ep2Host
{
    public abstract class ProcessorBase : IHostRequestProcessor
    {
        protected static readonly XNamespace Ep2 = HostData.Ep2;
        protected readonly Ep2HostServer Host;

        protected ProcessorBase(Ep2HostServer host)
        {
            Host = host;
        }

        public abstract XDocument Process(HostRequest request);

        /// <summary>
        /// The request's encrypted elements, decrypted with the session key (PIN blocks with the
        /// PIN variant, all other card data with the data variant).
        /// </summary>
        protected IList<EncryptedDataElementExpanded> Decrypted(HostRequest request)
        {
            var items = Host.Repository.GetDataElementsForDecryption(request.Model, request.Xml, new NoKeyInfo());
            foreach (var item in items.Where(i => i.Ciphertext != null && !i.DoNotDecrypt))
            {
                var isPin = item.OwnerProperty.Name.Contains("Pin");
                item.Plaintext = Host.Decrypt(request.Connection, item.Ciphertext, isPin ? Ep2SessionKeyVariant.PIN : Ep2SessionKeyVariant.B, !isPin);
            }
            return items;
        }

        protected static XDocument Message(string version, string name, params object[] content)
        {
            return new XDocument(new XDeclaration("1.0", "UTF-8", null),
                new XElement(Ep2 + "message",
                    new XAttribute(XNamespace.Xmlns + "ep2", Ep2.NamespaceName),
                    new XAttribute("specversion", version),
                    new XElement(Ep2 + name, new XAttribute("msgnum", "1"), content)));
        }

        protected static Exception Unexpected(HostRequest request) =>
            new Ep2ErrorException(ErrorCode.UnexpectedMessage, $"Message '{request.MessageName}' not expected now.");

        private class NoKeyInfo : IKeyInfoProvider
        {
            public byte? GetKeyIndex(KeyType? keyType) => null;
            public string GetReencryptionZoneName(KeyType? keyType) => null;
            public object GetReencryptionAdditionalInformation(KeyType? keyType) => null;
        }
    }

    /// <summary>
    /// Configuration sessions (SiInit, SiConfig): the session start decides the list of
    /// notifications; each acknowledgement is answered with the next one, the last is the
    /// session end.
    /// </summary>
    public abstract class SessionProcessorBase : ProcessorBase
    {
        private readonly Queue<XDocument> outgoing = new Queue<XDocument>();
        private string expectedAck;

        protected SessionProcessorBase(Ep2HostServer host) : base(host)
        {
        }

        public override XDocument Process(HostRequest request)
        {
            if (request.MessageName == "sessstart" && expectedAck == null)
            {
                foreach (var message in Start(request))
                    outgoing.Enqueue(message);
            }
            else if (request.MessageName != expectedAck)
            {
                throw Unexpected(request);
            }

            var next = outgoing.Dequeue();
            var name = next.Root.Elements().First().Name.LocalName;
            expectedAck = name.Replace("ntf", "ack");
            request.Connection.Finished = name == "sessend";
            return next;
        }

        protected abstract IEnumerable<XDocument> Start(HostRequest request);

        protected XElement Terminal(string terminalId) =>
            Host.Data.Terminal(terminalId) ?? throw new Ep2ErrorException(ErrorCode.AccessDenied, $"Terminal {terminalId} is unknown.");
    }

    /// <summary>
    /// Initialisation by the acquirer: with a forced download, the acquirer configuration and the
    /// application configuration of each application the terminal has, then the activation; with a
    /// download check, only the session end.
    /// </summary>
    public class SiInitProcessor : SessionProcessorBase
    {
        public SiInitProcessor(Ep2HostServer host) : base(host)
        {
        }

        protected override IEnumerable<XDocument> Start(HostRequest request)
        {
            var sessionStart = Host.Repository.GetSiInitSerializer(request.Version).DeserializeSessionStart(request.Xml, Decrypted(request));
            var terminal = Terminal(sessionStart.TerminalId);
            if (sessionStart.AcquirerId != Host.Data.AcquirerId)
                throw new Ep2ErrorException(ErrorCode.DataOutsideExpectedRange, $"Acquirer {sessionStart.AcquirerId} is not this host.");
            request.Connection.TerminalId = sessionStart.TerminalId;

            var ids = new object[] { new XElement(Ep2 + "AcqID", Host.Data.AcquirerId), new XElement(Ep2 + "TrmID", sessionStart.TerminalId) };
            if (sessionStart.ConfigDownloadMode != 0)
            {
                foreach (var acd in Host.Data.ConfigObjects("acd"))
                    yield return Message(request.Version, "cfgdatantf", ids, acd);
                foreach (var aid in terminal.Elements("application").Select(a => (string)a.Attribute("aid")))
                {
                    var tacd = Host.Data.ConfigObjects("tacd").First(t => Conversion.ByteArrayToHexString(Convert.FromBase64String((string)t.Element(Ep2 + "AID"))).ToUpper() == aid);
                    yield return Message(request.Version, "cfgdatantf", ids, tacd);
                }
                yield return Message(request.Version, "actcfgdatantf", ids);
            }
            yield return Message(request.Version, "sessend", ids, new XElement(Ep2 + "TrxSeqCnt", 1));
        }
    }

    /// <summary>
    /// Configuration by the service centre: where the terminal's acquirer initialises (this host,
    /// with its key), then the activation. (A terminal configuration is not sent: the client reads
    /// configuration notifications without decrypting, and a tcd's component secret is encrypted.)
    /// </summary>
    public class SiConfigProcessor : SessionProcessorBase
    {
        public SiConfigProcessor(Ep2HostServer host) : base(host)
        {
        }

        protected override IEnumerable<XDocument> Start(HostRequest request)
        {
            var sessionStart = Host.Repository.GetSiConfigSerializer(request.Version).DeserializeSessionStart(request.Xml, Decrypted(request));
            Terminal(sessionStart.TerminalId);
            request.Connection.TerminalId = sessionStart.TerminalId;

            var ids = new object[] { new XElement(Ep2 + "SCID", sessionStart.SCId), new XElement(Ep2 + "TrmID", sessionStart.TerminalId) };
            if (sessionStart.ConfigDownloadMode != 0)
            {
                yield return Message(request.Version, "cfgdatantf", ids, new XElement(Ep2 + "aisd",
                    new XElement(Ep2 + "AcqID", Host.Data.AcquirerId),
                    new XElement(Ep2 + "AcqInitPubKey", Convert.ToBase64String(Host.Data.PublicKey)),
                    new XElement(Ep2 + "CommAddrAcqInitSrv",
                        new XElement(Ep2 + "InternetAddr", "127.0.0.1"),
                        new XElement(Ep2 + "InternetPortNo", Host.Port))));
                yield return Message(request.Version, "actcfgdatantf", ids);
            }
            var now = DateTime.Now;
            yield return Message(request.Version, "sessend", ids,
                new XElement(Ep2 + "LocDate", now.ToString("yyyyMMdd")), new XElement(Ep2 + "LocTime", now.ToString("HHmmss")));
        }
    }

    /// <summary>
    /// Configuration by the acquirer's merchant side (COI): a terminal configuration sent is kept
    /// (without its secrets) and is what a later request for it returns.
    /// </summary>
    public class CoiProcessor : ProcessorBase
    {
        public CoiProcessor(Ep2HostServer host) : base(host)
        {
        }

        public override XDocument Process(HostRequest request)
        {
            request.Connection.Finished = true;
            var serializer = Host.Repository.GetCoiSerializer(request.Version);
            var ids = new object[] { new XElement(Ep2 + "AcqID", Host.Data.AcquirerId), new XElement(Ep2 + "SCID", Host.Data.ServiceCenterId) };
            switch (request.MessageName)
            {
                case "cfgdatantf":
                    var notification = serializer.DeserializeConfigDataNotification(request.Xml, Decrypted(request));
                    if (notification.Terminal != null)
                    {
                        if (Host.Data.Terminal(notification.Terminal.TerminalId) == null)
                            throw new Ep2ErrorException(ErrorCode.AccessDenied, $"Terminal {notification.Terminal.TerminalId} is unknown.");
                        var tcd = new XElement(request.Xml.Descendants(Ep2 + "tcd").First());
                        tcd.Elements().Where(e => e.Name.LocalName == "CompSecret" || e.Name.LocalName == "StatKeyPANRct").Remove();
                        Host.Data.StoreTerminalConfigData(tcd);
                    }
                    return Message(request.Version, "cfgdataack", ids);

                case "cfgdatareq":
                    var configDataRequest = serializer.DeserializeConfigDataRequest(request.Xml, Decrypted(request));
                    var data = configDataRequest.ConfigDataObject == "tcd" || configDataRequest.ConfigDataObject == "Terminal" ? Host.Data.TerminalConfigData(configDataRequest.TerminalId) : null;
                    if (data == null)
                        throw new Ep2ErrorException(ErrorCode.NoDataFound, $"No '{configDataRequest.ConfigDataObject}' for terminal {configDataRequest.TerminalId}.");
                    return Message(request.Version, "cfgdatarsp", ids, data);

                default:
                    throw Unexpected(request);
            }
        }
    }

    /// <summary>
    /// Authorisations and reversals. Rule: a card on the blocked list is declined as unknown, an
    /// amount above the limit for lack of funds, everything else is approved with a fresh
    /// transaction reference number.
    /// </summary>
    public class FeProcessor : ProcessorBase
    {
        private static long lastReferenceNumber = DateTime.Now.Ticks % 1000000000;

        public FeProcessor(Ep2HostServer host) : base(host)
        {
        }

        public override XDocument Process(HostRequest request)
        {
            request.Connection.Finished = true;
            var serializer = Host.Repository.GetFeSerializer(request.Version);
            switch (request.MessageName)
            {
                case "authreq":
                    var authorisation = serializer.DeserializeAuthorisationRequest(request.Xml, Decrypted(request));
                    request.Connection.TerminalId = authorisation.TerminalId;
                    var pan = authorisation.ApplicationPan?.Plaintext
                              ?? TrackDataHelper.GetPanFromTrack2(authorisation.Track2EquivalentData?.Plaintext ?? authorisation.Track2Data?.Plaintext ?? string.Empty);
                    var amount = authorisation.AmountAuthorised;

                    AuthorisationResult result;
                    string responseCode;
                    if (Host.Data.BlockedPans.Contains(pan))
                    {
                        result = AuthorisationResult.Declined_CardUnknown;
                        responseCode = "56";
                    }
                    else if (amount != null && amount.Value > Host.Data.MaxAmount)
                    {
                        result = AuthorisationResult.Declined_FundsTooLow;
                        responseCode = "51";
                    }
                    else
                    {
                        result = AuthorisationResult.Approved;
                        responseCode = "00";
                    }

                    var referenceNumber = System.Threading.Interlocked.Increment(ref lastReferenceNumber);
                    return serializer.SerializeAuthorisationResponse(new AuthorisationResponse
                    {
                        Ep2SpecVersion = request.Version,
                        MessageNumber = authorisation.MessageNumber,
                        AcquirerId = authorisation.AcquirerId,
                        TerminalId = authorisation.TerminalId,
                        TransactionSequenceCounter = authorisation.TransactionSequenceCounter,
                        TransactionReferenceNumber = referenceNumber,
                        AuthorisationResult = result,
                        AuthorisationResponseCode = responseCode,
                        AuthorisationCode = result.IsApproved() ? (referenceNumber % 1000000).ToString("000000") : null,
                        AmountAuthorised = result.IsApproved() ? amount : null,
                        LastFourDigitsOfPan = pan.Length >= 4 ? pan.Substring(pan.Length - 4) : null,
                        TransactionTypeExtension = authorisation.TransactionTypeExtension
                    }).Xml;

                case "revntf":
                    var reversal = serializer.DeserializeReversalNotification(request.Xml, Decrypted(request));
                    request.Connection.TerminalId = reversal.TerminalId;
                    return serializer.SerializeReversalAck(new ReversalAck
                    {
                        Ep2SpecVersion = request.Version,
                        MessageNumber = reversal.MessageNumber,
                        AcquirerId = reversal.AcquirerId,
                        TerminalId = reversal.TerminalId,
                        AuthorisationResult = reversal.TransactionReferenceNumber != null ? AuthorisationResult.Approved : AuthorisationResult.Declined_TransactionInvalid,
                        ReversalMessageReasonCode = reversal.ReversalMessageReasonCode
                    }).Xml;

                default:
                    throw Unexpected(request);
            }
        }
    }

    /// <summary>
    /// Data submissions: the file is read with the model (a file it cannot read is refused) and
    /// kept for the reconciliation files.
    /// </summary>
    public class MiSubmProcessor : ProcessorBase
    {
        public MiSubmProcessor(Ep2HostServer host) : base(host)
        {
        }

        public override XDocument Process(HostRequest request)
        {
            request.Connection.Finished = true;
            if (request.MessageName != "dsfntf")
                throw Unexpected(request);

            DataSubmissionFileNotification notification = null;
            foreach (var item in MiRecProcessor.ReadSubmission(Host, request.Version, request.Xml))
                notification = item as DataSubmissionFileNotification ?? notification;
            if (notification == null)
                throw new Ep2ErrorException(ErrorCode.MissingMandatoryElementsInMessage, "No data submission file notification.");

            Host.Data.StoreSubmission(request.Xml);
            return Host.Repository.GetMiSubmSerializer(request.Version).SerializeDataSubmissionFileAck(new DataSubmissionFileAck
            {
                Ep2SpecVersion = request.Version,
                AcquirerId = notification.AcquirerId ?? Host.Data.AcquirerId,
                PmsId = notification.PmsId,
                TerminalId = notification.TerminalId
            }).Xml;
        }
    }

    /// <summary>
    /// Reconciliation advice files: one detail for each submitted transaction of the merchant's
    /// terminals up to the period end date that the host approved.
    /// </summary>
    public class MiRecProcessor : ProcessorBase
    {
        public MiRecProcessor(Ep2HostServer host) : base(host)
        {
        }

        public override XDocument Process(HostRequest request)
        {
            request.Connection.Finished = true;
            if (request.MessageName != "rafreq")
                throw Unexpected(request);

            var rafRequest = Host.Repository.GetMiRecDeserializer(request.Version).DeserializeRafRequest(request.Xml);
            if (Host.Data.Pms(rafRequest.PmsId.ToString()) == null)
                throw new Ep2ErrorException(ErrorCode.AccessDenied, $"PMS {rafRequest.PmsId} is unknown.");
            var terminals = Host.Data.MerchantTerminals(rafRequest.MerchantId).ToList();
            if (!terminals.Any())
                throw new Ep2ErrorException(ErrorCode.NoRAFAvailableForThisMerchant, $"No RAF for merchant {rafRequest.MerchantId}.");

            var transactions = Host.Data.Submissions()
                .SelectMany(dsf => ReadSubmission(Host, request.Version, dsf).OfType<ISubmission>())
                .Where(s => terminals.Contains(s.TerminalId) && s.TransactionDateTime.Date <= rafRequest.PeriodEndDate.Date && s.AuthorisationResult?.IsApproved() == true)
                .ToList();

            using (var output = new MemoryStream())
            {
                using (var serializer = Host.Repository.CreateMiRecSerializer(request.Version))
                {
                    serializer.StartAndWriteHeader(new ReconciliationAdviceFileResponse
                    {
                        Ep2SpecVersion = request.Version,
                        MessageNumber = 1,
                        ReconciliationAdviceFileHeader = new ReconciliationAdviceFileHeader
                        {
                            AcquirerId = rafRequest.AcquirerId,
                            MerchantId = rafRequest.MerchantId,
                            PmsId = rafRequest.PmsId,
                            PeriodEndDate = rafRequest.PeriodEndDate,
                            RafDateTime = DateTimeOffset.Now,
                            Currencies = transactions.Select(t => t.TransactionAmount.CurrencyCode).Distinct()
                                .Select(c => new Currency { CurrencyCode = c, CurrencyExponent = 2 }).ToList()
                        }
                    }, output);

                    foreach (var transaction in transactions)
                    {
                        serializer.WriteReconciliation(new BatchDataReconciliationDetail
                        {
                            MerchantId = rafRequest.MerchantId,
                            TerminalId = transaction.TerminalId,
                            BrandId = Host.Data.BrandId(transaction.Aid),
                            Aid = transaction.Aid,
                            AuthorisationCode = transaction.AuthorisationCode,
                            PosEntryMode = transaction.PosEntryMode,
                            TransactionAcceptanceCode = 0,
                            TransactionOrigin = 0,
                            TransactionAmount = transaction.TransactionAmount,
                            AmountSettlement = transaction.AmountAuthorised ?? transaction.TransactionAmount,
                            TransactionDateTime = transaction.TransactionDateTime,
                            TransactionReferenceNumber = transaction.TransactionReferenceNumber,
                            TransactionSequenceCounter = transaction.TransactionSequenceCounter,
                            TransactionTypeExtension = transaction.TransactionTypeExtension
                        });
                    }
                    serializer.Finish();
                }

                output.Position = 0;
                return XDocument.Load(output);
            }
        }

        /// <summary>
        /// Reads a data submission file with the model: the notification and its transactions.
        /// </summary>
        internal static IEnumerable<object> ReadSubmission(Ep2HostServer host, string version, XDocument dsf)
        {
            var stream = new MemoryStream();
            dsf.Save(stream);
            stream.Position = 0;
            foreach (var result in host.Repository.GetMiSubmSerializer(version).DeserializeDataSubmissionFileNotification(stream))
            {
                if (result?.ParsingException != null)
                    throw result.ParsingException;
                if (result?.Content != null)
                    yield return result.Content;
            }
        }
    }
}
