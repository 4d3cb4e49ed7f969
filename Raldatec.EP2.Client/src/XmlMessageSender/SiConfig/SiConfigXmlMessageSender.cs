/*
 * Runs an SI configuration dialogue between a terminal and a service center over one TCP
 * connection and one EP2 client security session, and returns every message exchanged.
 * RunConfiguration validates the request and registers the service center public key as the only
 * key in a fresh in-memory store. It starts a session and connects with a bounded wait, then
 * loops. On each pass LoadMessage builds the XML for the current state. That XML is framed with a
 * header and MAC and sent, then the reply is read, its MAC verified, and its first element mapped
 * to the next state. The loop ends only when the service center replies with sessend or errntf.
 */
using Raldatec.EP2.Common;
using Raldatec.EP2.Common.Framing;
using Raldatec.EP2.Common.Interfaces;
using Raldatec.EP2.Common.Security;
using Raldatec.EP2.Common.Security.KeyManagement;
using Raldatec.EP2.Common.Security.KeyManagement.MemoryKeyStore;
using Raldatec.EP2.Common.Types;
using Raldatec.LogFramework.Client.MessageListener;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Xml.Linq;
using Raldatec.LogFramework.Common;
using Raldatec.LogFramework.Common.Types;

namespace Raldatec.EP2.Client.XmlMessageSender.SiConfig
{
    public class SiConfigXmlMessageSender : XmlMessageSenderBase, ISiConfigXmlMessageSender
    {
        /// <summary>
        /// Used for the start, success and failure entries of a whole configuration run.
        /// </summary>
        private const string StartConfigurationEvent = "Raldatec.EP2.Client.XmlMessageSender.SiConfig.SiConfigXmlMessageSender.StartConfiguration";
        /// <summary>
        /// Used for connection events and each message exchanged inside the loop.
        /// </summary>
        private const string InitSessionEvent = "Raldatec.EP2.Client.XmlMessageSender.SiConfig.SiConfigXmlMessageSender.InitSession";

        /// <summary>
        /// Bounds only the wait for the TCP connection to open; when it runs out, RunConfiguration
        /// throws TimeoutException.
        /// </summary>
        public TimeSpan ConnectionTimeout { get; set; }
        public TimeSpan ReadTimeout { get; set; }

        public SiConfigXmlMessageSender()
        {
            ConnectionTimeout = TimeSpan.FromSeconds(20);
            // -1 ms becomes -1 when cast and applied to the network stream, which NetworkStream
            // treats as an infinite read timeout.
            ReadTimeout = TimeSpan.FromMilliseconds(-1);
        }

        /// <summary>
        /// Every element LoadMessage creates under this namespace is written with the ep2 prefix
        /// declared on the message root.
        /// </summary>
        private static readonly XNamespace ep2Namespace = Constants.ep2Namespace;

        /// <summary>
        /// acquirerDataChanged only affects the default session start message. ignoreSecurity sends
        /// every message unsigned and without a MAC. terminalErrorNotification makes the message
        /// after the first non-error reply an error notification, once per run.
        /// </summary>
        public List<XDocument> RunConfiguration(SiConfigRequest request, bool acquirerDataChanged = false,
            bool ignoreSecurity = false, bool terminalErrorNotification = false)
        {
            try
            {
                Trace.Write(new LogMessage(StartConfigurationEvent,
                    "Starting Configuration for Terminal " + request.TerminalId, LogSeverity.Information));

                if (string.IsNullOrEmpty(request.TerminalId))
                {
                    throw new ArgumentException(@"TerminalId");
                }

                // ServiceCenterId is numeric; 0 is rejected, and any other value is later written
                // as text both in the header and in the SCID elements.
                if (request.ServiceCenterId == 0)
                {
                    throw new ArgumentException(@"ServiceCenterId");
                }

                if (string.IsNullOrEmpty(request.Ep2SpecVersion))
                {
                    throw new ArgumentException(@"Ep2SpecVersion");
                }

                // int.Parse throws FormatException for a non-numeric version, before any key
                // handling or connection.
                int ep2SpecVersion = int.Parse(request.Ep2SpecVersion);

                List<XDocument> xdocs = new List<XDocument>();

                // The store is created per call and holds only the service center key, passed to
                // Ep2Cryptography for both of its store roles.
                MemoryKeyStore keyStore = new MemoryKeyStore();

                Ep2Key publicKey = Ep2Key.Parse(request.ServiceCenterPublicKey, request.ServiceCenterPublicKeyFormat);
                // The service center key is registered as type Holder, and the session below finds
                // it through this identifier.
                Ep2KeyIdentifier publicKeyIdentifier = new Ep2KeyIdentifier(Ep2KeyType.Holder, publicKey);

                keyStore.AddKey(publicKeyIdentifier, publicKey);

                Ep2ClientSecuritySessionFactory sessionFactory = new Ep2ClientSecuritySessionFactory(
                    new RNGCryptoServiceProvider(), new Ep2Cryptography(keyStore, keyStore));

                // The terminal ID is the sender identity of the session, matching the
                // SenderIdentifier written in every header.
                using (IEp2ClientSecuritySession session = sessionFactory
                    .StartClientSession(ep2SpecVersion, publicKeyIdentifier,
                        request.ComponentSecret, request.TerminalId))
                {
                    using (TcpClient client = new TcpClient())
                    {
                        Trace.Write(new LogMessage(InitSessionEvent,
                            string.Format("Connecting to servicecenter endpoint {0}.", request.ServiceCenterEndPoint),
                            LogSeverity.Information));
                        // BeginConnect plus a wait on its handle lets the connection attempt be
                        // abandoned after ConnectionTimeout.
                        var result = client.BeginConnect(
                            request.ServiceCenterEndPoint.Host,
                            request.ServiceCenterEndPoint.Port,
                            null,
                            null);

                        try
                        {
                            // On timeout the socket is closed before throwing, so EndConnect is
                            // not reached.
                            if (!result.AsyncWaitHandle.WaitOne(ConnectionTimeout, false))
                            {
                                client.Close();
                                throw new TimeoutException();
                            }

                            client.EndConnect(result);

                            Trace.Write(new LogMessage(InitSessionEvent,
                                string.Format("Connected to servicecenter endpoint {0}.",
                                    request.ServiceCenterEndPoint), LogSeverity.Debug));

                            client.GetStream().ReadTimeout = (int)ReadTimeout.TotalMilliseconds;

                            // The dialogue always begins by sending a session start message.
                            SiConfigState currentState = SiConfigState.SessionStart;

                            // Holds the last cfgdatareq element received so that the following
                            // cfgdatarsp can be built from it.
                            XElement configDataRequest = null;
                            // msgnum starts at 1 and increases by one per round trip, so the third
                            // message sent carries msgnum 3.
                            int msgnum = 1;

                            var ep2EncodingInformation = Ep2EncodingInformation.Encrypted;

                            bool loop = true;

                            while (loop)
                            {
                                // Each outgoing document is added before sending. The list
                                // therefore alternates request and reply, and on failure the
                                // exception propagates without returning it.
                                var xdoc = LoadMessage(currentState, request, msgnum, acquirerDataChanged,
                                    configDataRequest);
                                xdocs.Add(xdoc);

                                var ep2SenderMessage = new Ep2XmlMessage(xdoc, request.Ep2SpecVersion);

                                Ep2HeaderVersion ep2HeaderVersion = Ep2HeaderVersion.Version2;
                                int ep2Version;
                                // Recomputed each pass from the same version text: 630 or above
                                // selects Version3, below 630 selects Version2.
                                if (int.TryParse(request.Ep2SpecVersion, out ep2Version))
                                {
                                    ep2HeaderVersion = (ep2Version >= 630) ? Ep2HeaderVersion.Version3 : Ep2HeaderVersion.Version2;
                                }

                                IEp2Header headerSent = null;

                                // Checked on every pass, so with ignoreSecurity each message is
                                // unsigned, not only the first.
                                if (ignoreSecurity)
                                {
                                    ep2EncodingInformation = Ep2EncodingInformation.Unsigned;
                                }

                                // Padding only lengthens: TerminalId "1234" becomes "00001234",
                                // and ServiceCenterId 42 becomes "00000000042". The session key
                                // cryptogram is repeated in every header.
                                headerSent = new Ep2Header(ep2HeaderVersion)
                                {
                                    VersionNumber = Conversion.HexStringToByteArray(request.Ep2SpecVersion),
                                    EncodingInformation = ep2EncodingInformation,
                                    SenderIdentifierType = Ep2SenderIdentifierType.Terminal,
                                    SenderIdentifier = request.TerminalId.PadLeft(8, '0'),
                                    PublicKeyOwnerIdentifierType = Ep2KeyOwnerIdentifierType.ServiceCenter,
                                    PublicKeyOwnerIdentifier = request.ServiceCenterId.ToString().PadLeft(11, '0'),
                                    PublicKeyIndex = publicKey.PublicKeyIndex,
                                    SessionKeyCryptogram = session.SessionKeyCryptogram
                                };

                                // Length covers header plus body; the peer subtracts the header
                                // length to know how much body to read.
                                headerSent.Length = headerSent.HeaderLength + ep2SenderMessage.Length;

                                // For an unsigned message no MAC is computed and the header's MAC
                                // is left unset.
                                if (ep2EncodingInformation != Ep2EncodingInformation.Unsigned)
                                {
                                    headerSent.MAC = session.Outgoing(ep2SenderMessage.ComputeHash());
                                }

                                // Set only after the header is built, so it applies from the next
                                // message on. ignoreSecurity or an error notification can still
                                // override it.
                                ep2EncodingInformation = Ep2EncodingInformation.Signed;

                                LogMessage logInformationMessage = new LogMessage(InitSessionEvent,
                                    "Sending Configuration Message for Terminal " + request.TerminalId + "...",
                                    LogSeverity.Information);
                                // The outgoing XML is logged as built, whereas incoming XML is
                                // passed through AppliedSecurityRules before it is logged.
                                logInformationMessage.AddXml(xdoc.ToXmlDocument());
                                Trace.Write(logInformationMessage);
                                // The header must precede the body on the stream, since the peer
                                // reads it first to learn the body length.
                                headerSent.Send(client.GetStream());

                                ep2SenderMessage.Send(client.GetStream());

                                Trace.Write(new LogMessage(InitSessionEvent,
                                    "Waiting for Configuration response...", LogSeverity.Debug));

                                Ep2XmlMessage ep2ReceiverMessage = new Ep2XmlMessage();
                                // Replies are parsed under the same EP2 version as the request
                                // that preceded them.
                                ep2ReceiverMessage.Ep2Version = ep2SenderMessage.Ep2Version;

                                var headerReceived = ParseEp2Header(client.GetStream());
                                // For example, Length 500 and HeaderLength 120 mean a 380-byte
                                // body is read.
                                var length = headerReceived.Length - headerReceived.HeaderLength;
                                ep2ReceiverMessage.Parse(client.GetStream(), length);

                                // Reply MACs are verified even when ignoreSecurity is set; a
                                // mismatch aborts the whole run.
                                if (!session.VerifyIncoming(headerReceived.MAC, ep2ReceiverMessage.ComputeHash()))
                                    throw new Ep2ErrorException(ErrorCode.SecurityInformationIsInvalidOrAbsent, "MAC validation failed in incoming message.");

                                xdocs.Add(ep2ReceiverMessage.Data);

                                LogMessage logMessageReceived = new LogMessage(InitSessionEvent,
                                    "Received SI Configuration Message for Terminal " + request.TerminalId,
                                    LogSeverity.Information);
                                logMessageReceived.AddXml(ep2ReceiverMessage.Data.ToXmlDocument().AppliedSecurityRules());
                                Trace.Write(logMessageReceived);

                                // Data's single root element is the message envelope, and its
                                // first child names the reply type. A reply with an empty envelope
                                // makes First throw InvalidOperationException.
                                XElement answerMessage = ep2ReceiverMessage.Data.Elements().First().Elements().First();
                                // Matching uses only the local name, so the reply's namespace
                                // prefix does not matter.
                                switch (answerMessage.Name.LocalName)
                                {
                                    case "cfgdatantf":
                                        currentState = SiConfigState.ConfigDataAck;
                                        break;
                                    case "remcfgdatantf":
                                        currentState = SiConfigState.RemoveConfigDataAck;
                                        break;
                                    case "actcfgdatantf":
                                        currentState = SiConfigState.ActivateConfigDataAck;
                                        break;
                                    // The request element is kept because LoadMessage hands it to
                                    // the config data provider for the response.
                                    case "cfgdatareq":
                                        configDataRequest = answerMessage;
                                        currentState = SiConfigState.ConfigDataResponse;
                                        break;
                                    case "resettrmntf":
                                        currentState = SiConfigState.ResetTerminalAck;
                                        break;
                                    // No message is sent after sessend or errntf; the loop exits
                                    // and the collected documents are returned.
                                    case "sessend":
                                        currentState = SiConfigState.SessionEnd;
                                        loop = false;
                                        break;
                                    case "errntf":
                                        currentState = SiConfigState.Error;
                                        loop = false;
                                        break;
                                    // An unknown reply leaves the state unchanged, so the next
                                    // pass repeats the previous kind of message with the next
                                    // msgnum.
                                    default:
                                        break;
                                }

                                // The flag is checked after the reply is mapped. Example: first
                                // reply cfgdatantf, so the second message becomes an unsigned
                                // errntf with ErrCode 9999 instead of cfgdataack. If that first
                                // reply was sessend, the loop still ends and nothing more is sent.
                                if (terminalErrorNotification && currentState != SiConfigState.Error)
                                {
                                    ep2EncodingInformation = Ep2EncodingInformation.Unsigned;
                                    currentState = SiConfigState.Error;
                                    // Clearing the flag makes the override happen at most once per
                                    // run.
                                    terminalErrorNotification = false;
                                }

                                // Incremented once per round trip, after the reply has been
                                // handled.
                                msgnum++;
                            }
                        }
                        finally
                        {
                            // The wait handle is closed on every path, including timeout and MAC
                            // failure.
                            result.AsyncWaitHandle.Close();
                        }
                    }
                }

                Trace.Write(new LogMessage(StartConfigurationEvent,
                    "Configuration for Terminal " + request.TerminalId + " completed successfully", LogSeverity.Information));
                return xdocs;
            }
            catch (Exception e)
            {
                // The log entry holds the full exception text. The bare throw keeps the original
                // stack trace for the caller.
                Trace.Write(new LogMessage(StartConfigurationEvent,
                    string.Format("Configuration for Terminal {0} failed: {1}", request.TerminalId, e), LogSeverity.Critical));
                throw;
            }
        }

        /**
         * Method that load the correct message for a specific SI configuration state
         **/
        private XDocument LoadMessage(SiConfigState state, SiConfigRequest request, int messageNum, bool acquirerDataChanged, XElement configDataRequest)
        {
            // Every branch either assigns a document or throws, so a null is returned only if a
            // caller-supplied document is null where no default is built.
            XDocument message = null;
            switch (state)
            {
                case SiConfigState.SessionStart:
                    // A caller-supplied SessionStartMessage is sent as given, so messageNum and
                    // acquirerDataChanged have no effect on it. In the default message a null
                    // child is ignored by LINQ to XML, so AcqDatChanged appears only when
                    // requested.
                    XDocument sessionStartMessage = request.SessionStartMessage ??
                                                    new XDocument(
                                                        new XDeclaration(@"1.0", @"UTF-8", null),
                                                        new XElement(ep2Namespace + "message",
                                                            new XAttribute(XNamespace.Xmlns + "ep2", ep2Namespace.NamespaceName),
                                                            new XAttribute("specversion", request.Ep2SpecVersion),
                                                            new XElement(ep2Namespace + "sessstart",
                                                                new XAttribute("msgnum", messageNum),
                                                                new XElement(ep2Namespace + "SCID", request.ServiceCenterId),
                                                                new XElement(ep2Namespace + "TrmID", request.TerminalId),
                                                                new XElement(ep2Namespace + "ConfDlMode", request.ConfDlMode.ToString()),
                                                                acquirerDataChanged
                                                                    ? new XElement("AcqDatChanged", "1")
                                                                    : null)));
                    message = sessionStartMessage;
                    break;
                case SiConfigState.ConfigDataAck:
                    // The acknowledgement overrides follow the same rule: a prebuilt document is
                    // sent unchanged, including whatever msgnum it already carries.
                    message = request.ConfigDataAcknowledgeMessage ??
                                        new XDocument(new XDeclaration(@"1.0", @"UTF-8", null),
                                            new XElement(ep2Namespace + "message",
                                                new XAttribute(XNamespace.Xmlns + "ep2", ep2Namespace.NamespaceName),
                                                new XAttribute("specversion", request.Ep2SpecVersion),
                                                new XElement(ep2Namespace + "cfgdataack",
                                                    new XAttribute("msgnum", messageNum),
                                                    new XElement(ep2Namespace + "SCID", request.ServiceCenterId),
                                                    new XElement(ep2Namespace + "TrmID", request.TerminalId))));
                    break;
                case SiConfigState.RemoveConfigDataAck:
                    message = request.RemoveConfigDataAcknowledgeMessage ??
                                        new XDocument(new XDeclaration(@"1.0", @"UTF-8", null),
                                            new XElement(ep2Namespace + "message",
                                                new XAttribute(XNamespace.Xmlns + "ep2", ep2Namespace.NamespaceName),
                                                new XAttribute("specversion", request.Ep2SpecVersion),
                                                new XElement(ep2Namespace + "remcfgdataack",
                                                    new XAttribute("msgnum", messageNum),
                                                    new XElement(ep2Namespace + "SCID", request.ServiceCenterId),
                                                    new XElement(ep2Namespace + "TrmID", request.TerminalId))));
                    break;
                case SiConfigState.ActivateConfigDataAck:
                    message = request.ActivateConfigDataAcknowledgeMessage ??
                                        new XDocument(new XDeclaration(@"1.0", @"UTF-8", null),
                                            new XElement(ep2Namespace + "message",
                                                new XAttribute(XNamespace.Xmlns + "ep2", ep2Namespace.NamespaceName),
                                                new XAttribute("specversion", request.Ep2SpecVersion),
                                                new XElement(ep2Namespace + "actcfgdataack",
                                                    new XAttribute("msgnum", messageNum),
                                                    new XElement(ep2Namespace + "SCID", request.ServiceCenterId),
                                                    new XElement(ep2Namespace + "TrmID", request.TerminalId))));
                    break;
                case SiConfigState.ResetTerminalAck:
                    message = request.ResetTerminalAcknowledgeMessage ??
                                        new XDocument(new XDeclaration(@"1.0", @"UTF-8", null),
                                            new XElement(ep2Namespace + "message",
                                                new XAttribute(XNamespace.Xmlns + "ep2", ep2Namespace.NamespaceName),
                                                new XAttribute("specversion", request.Ep2SpecVersion),
                                                new XElement(ep2Namespace + "resettrmack",
                                                    new XAttribute("msgnum", messageNum),
                                                    new XElement(ep2Namespace + "SCID", request.ServiceCenterId),
                                                    new XElement(ep2Namespace + "TrmID", request.TerminalId))));
                    break;
                case SiConfigState.ConfigDataResponse:
                    // With no provider the service center's data request is answered with errntf,
                    // ErrCode 1 and the current msgnum, without SCID or TrmID.
                    if (request.SiConfigDataProvider == null)
                    {
                        message = new XDocument(new XDeclaration(@"1.0", @"UTF-8", null),
                            new XElement(ep2Namespace + "message",
                                new XAttribute(XNamespace.Xmlns + "ep2", ep2Namespace.NamespaceName),
                                new XAttribute("specversion", request.Ep2SpecVersion),
                                new XElement(ep2Namespace +
                                                        "errntf",
                                                        new XAttribute("msgnum", messageNum),
                                                        new XElement(ep2Namespace +
                                                                "ErrCode",
                                                            1))));
                    }
                    else
                    {
                        // The provider receives the cfgdatareq element from the last reply, and
                        // the elements it returns are appended after TrmID in the response.
                        IEnumerable<XElement> configData =
                            request.SiConfigDataProvider.GetConfigData(configDataRequest);

                        message =
                            new XDocument(new XDeclaration(@"1.0", @"UTF-8", null),
                                new XElement(ep2Namespace + "message",
                                    new XAttribute(XNamespace.Xmlns + "ep2", ep2Namespace.NamespaceName),
                                    new XAttribute("specversion", request.Ep2SpecVersion),
                                    new XElement(ep2Namespace + "cfgdatarsp",
                                        new XAttribute("msgnum", messageNum),
                                        new XElement(ep2Namespace + "SCID", request.ServiceCenterId),
                                        new XElement(ep2Namespace + "TrmID", request.TerminalId),
                                        configData)));
                    }
                    break;
                case SiConfigState.Error:
                    // This forced error notice carries SCID, TrmID and ErrCode 9999 but no msgnum
                    // attribute, unlike the other default messages.
                    message = new XDocument(new XDeclaration(@"1.0", @"UTF-8", null),
                        new XElement(ep2Namespace + "message",
                            new XAttribute(XNamespace.Xmlns + "ep2", ep2Namespace.NamespaceName),
                            new XAttribute("specversion", request.Ep2SpecVersion),
                            new XElement(ep2Namespace + "errntf",
                                new XElement(ep2Namespace + "SCID", request.ServiceCenterId),
                                new XElement(ep2Namespace + "TrmID", request.TerminalId),
                                new XElement(ep2Namespace + "ErrCode", "9999"))));
                    break;
                default:
                    // SessionEnd reaches this throw, but RunConfiguration never asks for it
                    // because the loop ends as soon as that state is set.
                    throw new ArgumentOutOfRangeException("state");
            }
            return message;
        }
    }
}
