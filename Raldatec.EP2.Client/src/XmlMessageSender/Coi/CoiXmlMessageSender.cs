/*
 * Sends EP2 configuration data to an acquirer, or asks an acquirer for it, over one TCP exchange,
 * and returns the acquirer's reply XML as a string. Both public methods follow the same path. They
 * check and parse the spec version, load the acquirer public key into an in-memory key store and
 * start a client security session. They then build the XML body, wrap it in an Ep2XmlMessage and
 * put a version-dependent header in front of it. Next they connect with a timeout, MAC and send
 * the frame, read back a header and payload, and check the reply MAC. The two builders use a
 * caller-supplied document when one is given; the notification builder always encrypts secret
 * fields inside its tcd element with the session key.
 */
using Raldatec.EP2.Common;
using Raldatec.EP2.Common.Framing;
using Raldatec.EP2.Common.Security;
using Raldatec.EP2.Common.Security.KeyManagement;
using Raldatec.EP2.Common.Security.KeyManagement.MemoryKeyStore;
using Raldatec.EP2.Common.Types;
using Raldatec.LogFramework.Client;
using Raldatec.LogFramework.Client.MessageListener;
using Raldatec.LogFramework.Common;
using Raldatec.LogFramework.Common.Types;
using System;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using System.Xml.Linq;

namespace Raldatec.EP2.Client.XmlMessageSender.Coi
{
    /// <summary>
    /// Each instance carries its own connect and read timeouts, and both are applied to every
    /// exchange that instance runs.
    /// </summary>
    public class CoiXmlMessageSender : XmlMessageSenderBase, ICoiXmlMessageSender
    {
        /// <summary>
        /// Limits how long the wait on BeginConnect blocks before the attempt is abandoned with a
        /// TimeoutException; the constructor sets it to 20 seconds.
        /// </summary>
        public TimeSpan ConnectionTimeout { get; set; }

        /// <summary>
        /// Is cast to whole milliseconds and set as the network stream's ReadTimeout; the default
        /// of -1 ms is the value NetworkStream treats as an infinite wait.
        /// </summary>
        public TimeSpan ReadTimeout { get; set; }

        /// <summary>
        /// Names the notification body element; the builder uses it to create that element and
        /// again to locate the tcd child for encryption.
        /// </summary>
        private const string ConfigDataNotificationNodeName = "cfgdatantf";
        /// <summary>
        /// Serves both as the ConfDataObj value in a data request and as the element name searched
        /// for under the notification body.
        /// </summary>
        private const string TcdNodeName = "tcd";
        /// <summary>
        /// Event name for every log entry written by SendCoi.
        /// </summary>
        private const string SendCoiEvent = "Raldatec.EP2.Client.XmlMessageSender.Coi.CoiXmlMessageSender.SendCOI";
        /// <summary>
        /// Event name for every log entry written by ReceiveCoi.
        /// </summary>
        private const string ReceiveCoiEvent = "Raldatec.EP2.Client.XmlMessageSender.Coi.CoiXmlMessageSender.ReceiveCOI";

        public CoiXmlMessageSender()
        {
            this.ConnectionTimeout = TimeSpan.FromSeconds(20);
            this.ReadTimeout = TimeSpan.FromMilliseconds(-1);
        }

        public string SendCoi(SendCoiRequest request)
        {
            // Same exchange as the overload below, with no extra namespace attribute added to the
            // generated root.
            return this.SendCoi(request, null);
        }

        public string SendCoi(SendCoiRequest request, XAttribute additionalXmlNamespace)
        {
            // The correlation key is the terminal id when one is set and the merchant id
            // otherwise, and it wraps all logging for this call.
            using (new Correlation(request.TerminalId != null ? "Ep2TerminalId" : "Ep2MerchantId", request.TerminalId ?? request.MerchantId))
            {
                Trace.Write(new LogMessage(SendCoiEvent, "Start sending COI...", LogSeverity.Information));

                try
                {
                    //prepare the EP2 request
                    string xmlResponse = null;

                    // This check sits inside the try, so a missing version reaches the caller
                    // wrapped in SendCoiException, as does a FormatException from the parse below.
                    if (string.IsNullOrEmpty(request.Ep2Version))
                    {
                        throw new ArgumentException("Desired Ep2 Spec Version must be set.", "ep2SpecVersion");
                    }

                    // The same string is read here as a decimal number for the session, and later
                    // as hex bytes for the header's VersionNumber field.
                    int ep2Version = int.Parse(request.Ep2Version);

                    //create a session
                    var memoryKeyStore = new MemoryKeyStore();
                    // The key store holds only this acquirer key, registered as an uncompressed
                    // P-256 key whatever AcquirerPublicKeyFormat says; the same store is passed as
                    // both arguments to Ep2Cryptography.
                    var acqPubKey = Ep2Key.Parse(request.AcquirerPublicKey, request.AcquirerPublicKeyFormat);
                    var acqKeyId = new Ep2KeyIdentifier(Ep2KeyType.EcdsaP256PublicKeyUncompressed, acqPubKey);
                    memoryKeyStore.AddKey(acqKeyId, acqPubKey);

                    // The session provides the SessionKeyCryptogram for the header, the MAC on the
                    // outgoing message, the check on the reply and the field encryption done by
                    // the builder, and it is disposed once the exchange ends.
                    using (var securitySession = new Ep2ClientSecuritySessionFactory(new System.Security.Cryptography.RNGCryptoServiceProvider(), new Ep2Cryptography(memoryKeyStore, memoryKeyStore)).StartClientSession(ep2Version, acqKeyId, request.SCComponentSecret, request.SCId))
                    {

                        //SendCOI is in fact a special ConfigDataNotification message
                        var cfgDataNtfXDoc = BuildConfigDataNotification(request, additionalXmlNamespace, securitySession, request.Ep2Version);
                        // The builder has already run with the session, so any CompSecret or
                        // StatKeyPANRct values in the document are encrypted before it is wrapped
                        // here.
                        var sendCoiMsg = new Ep2XmlMessage(cfgDataNtfXDoc, request.Ep2Version);
                        Ep2HeaderVersion headerVersion = Ep2HeaderVersion.Ep2V1;
                        // The parse at the start of the method already succeeded, so this always
                        // yields a number. For example, "630" or higher selects the V2 header, and
                        // "520" stays on V1.
                        if (int.TryParse(request.Ep2Version, out int versionNo))
                        {
                            headerVersion = versionNo >= 630 ? Ep2HeaderVersion.Ep2V2 : Ep2HeaderVersion.Ep2V1;
                        }

                        // Sender and key-owner ids are left-padded with zeros to 11 characters, so
                        // "123" becomes "00000000123"; PadLeft does not shorten ids that are
                        // already longer.
                        var header = new Ep2Header(headerVersion)
                        {
                            VersionNumber = Conversion.HexStringToByteArray(request.Ep2Version),
                            EncodingInformation = Ep2EncodingInformation.Administrative,
                            SenderIdentifierType = Ep2SenderIdentifierType.MerchantOrSacId,
                            SenderIdentifier = request.SCId.PadLeft(11, '0'),
                            PublicKeyOwnerIdentifierType = Ep2KeyOwnerIdentifierType.AcquirerId,
                            PublicKeyOwnerIdentifier = request.AcquirerId.PadLeft(11, '0'),
                            PublicKeyIndex = acqPubKey.PublicKeyIndex,
                            SessionKeyCryptogram = securitySession.SessionKeyCryptogram,
                        };
                        // Length covers the whole frame, header plus payload; the receive path
                        // reverses this to find how many payload bytes follow the reply header.
                        header.Length = header.HeaderLength + sendCoiMsg.Length;

                        // Establish connection
                        using (var client = new TcpClient())
                        {
                            Trace.Write(new LogMessage(SendCoiEvent, $"Connecting to acquirer endpoint {request.AcquirerEndPoint}.", LogSeverity.Information));
                            // The asynchronous connect is used so the wait on its handle can
                            // enforce ConnectionTimeout.
                            var connectionResult = client.BeginConnect(request.AcquirerEndPoint.Host, request.AcquirerEndPoint.Port, null, null);

                            try
                            {
                                //blocks till connection timeout
                                if (!connectionResult.AsyncWaitHandle.WaitOne(this.ConnectionTimeout, false))
                                {
                                    // The client is closed before throwing, so the pending connect
                                    // attempt is torn down; the outer catch then wraps the
                                    // TimeoutException.
                                    client.Close();
                                    throw new TimeoutException();
                                }

                                // EndConnect raises any connection failure, such as a refused
                                // connection, that occurred within the timeout.
                                client.EndConnect(connectionResult);
                                Trace.Write(new LogMessage(SendCoiEvent, $"Connected to acquirer endpoint {request.AcquirerEndPoint}.", LogSeverity.Debug));

                                // Set before the first read, so waiting for the reply is bounded
                                // by ReadTimeout.
                                client.GetStream().ReadTimeout = (int)this.ReadTimeout.TotalMilliseconds;

                                //send request to IP acceptor
                                header.MAC = securitySession.Outgoing(sendCoiMsg.ComputeHash());
                                // The MAC on the line above must be computed from the final
                                // payload hash and stored in the header before header.Send runs,
                                // because the header carries it on the wire.
                                var logMessage = new LogMessage(SendCoiEvent, "Sending COI for Terminal " + request.TerminalId + "...", LogSeverity.Information);
                                // The logged document passes through AppliedSecurityRules and
                                // already holds the encrypted field values.
                                logMessage.AddXml(cfgDataNtfXDoc.ToXmlDocument().AppliedSecurityRules());

                                Trace.Write(logMessage);

                                // The header must go first; the peer reads it to learn the frame
                                // length before the payload.
                                header.Send(client.GetStream());
                                sendCoiMsg.Send(client.GetStream());
                                Trace.Write(new LogMessage(SendCoiEvent, "Waiting for COI response...", LogSeverity.Debug));

                                //receive response from IP acceptor
                                var incomingEp2Msg = new Ep2XmlMessage { Ep2Version = sendCoiMsg.Ep2Version };
                                // The reply uses the same framing: a header whose Length includes
                                // itself, followed by the payload.
                                var incomingHeader = ParseEp2Header(client.GetStream());
                                // For example, a reply header of Length 300 with a HeaderLength of
                                // 100 leaves 200 payload bytes to read.
                                var payloadLength = incomingHeader.Length - incomingHeader.HeaderLength;
                                incomingEp2Msg.Parse(client.GetStream(), payloadLength);

                                // Verify MAC
                                if (!securitySession.VerifyIncoming(incomingHeader.MAC, incomingEp2Msg.ComputeHash()))
                                {
                                    // The reply is rejected when its header MAC does not match the
                                    // hash of the received payload under this session; SendCoi
                                    // then wraps this in SendCoiException.
                                    throw new Ep2ErrorException(ErrorCode.EP2CryptographicMACAlgorithmorCCVFailure, "MAC validation failed in incoming message.");
                                }

                                // Only the verified payload XML is returned; the reply header is
                                // not passed back to the caller.
                                xmlResponse = incomingEp2Msg.Data.ToString();

                                var logMessage2 = new LogMessage(SendCoiEvent, "Received COI response for Terminal " + request.TerminalId, LogSeverity.Information);
                                logMessage2.AddXml(xmlResponse.AppliedSecurityRules());

                                Trace.Write(logMessage2);
                            }
                            finally
                            {
                                //close the connection
                                connectionResult.AsyncWaitHandle.Close();
                            }
                        }

                        // Reached only after the reply MAC has been verified and the connection
                        // has been released.
                        Trace.Write(new LogMessage(SendCoiEvent, "Sending COI for Terminal " + request.TerminalId + " completed successfully", LogSeverity.Information));
                        return xmlResponse;
                    }
                }
                catch (Exception ex)
                {
                    Trace.Write(new LogMessage(SendCoiEvent, "Sending COI for Terminal " + request.TerminalId + " completed with Exceptions", LogSeverity.Error));
                    // Every failure, including argument, timeout, socket and MAC errors, is
                    // rethrown as SendCoiException with the original exception kept as the inner
                    // exception.
                    throw new SendCoiException("Unable to send COI for Terminal " + request.TerminalId, ex);
                }
            }
        }

        /// <summary>
        /// Follows the same exchange as SendCoi but has no catch, so exceptions reach the caller
        /// unwrapped, and the correlation key is always the terminal id.
        /// </summary>
        public string ReceiveCoi(ReceiveCoiRequest request)
        {
            using (new Correlation("Ep2TerminalId", request.TerminalId))
            {
                var xmlResponse = default(string);

                //prepare the EP2 request
                if (string.IsNullOrEmpty(request.Ep2Version))
                {
                    throw new ArgumentException("Desired Ep2 Spec Version must be set.", "ep2SpecVersion");
                }

                int ep2Version = int.Parse(request.Ep2Version);

                // Create session
                var memoryKeyStore = new MemoryKeyStore();
                var acqPubKey = Ep2Key.Parse(request.AcquirerPublicKey, request.AcquirerPublicKeyFormat);
                var acqKeyId = new Ep2KeyIdentifier(Ep2KeyType.EcdsaP256PublicKeyUncompressed, acqPubKey);
                memoryKeyStore.AddKey(acqKeyId, acqPubKey);

                using (var securitySession = new Ep2ClientSecuritySessionFactory(new System.Security.Cryptography.RNGCryptoServiceProvider(), new Ep2Cryptography(memoryKeyStore, memoryKeyStore)).StartClientSession(ep2Version, acqKeyId, request.SCComponentSecret, request.SCId))
                {

                    // This request has no secret fields, so the builder takes no session and does
                    // no encryption.
                    var configDataRequestDoc = BuildConfigDataRequest(request, request.Ep2Version);
                    var sendCoiMsg = new Ep2XmlMessage(configDataRequestDoc, request.Ep2Version);
                    Ep2HeaderVersion headerVersion = Ep2HeaderVersion.Ep2V1;
                    if (int.TryParse(request.Ep2Version, out int versionNo))
                    {
                        headerVersion = versionNo >= 630 ? Ep2HeaderVersion.Ep2V2 : Ep2HeaderVersion.Ep2V1;
                    }

                    securitySession.Outgoing(sendCoiMsg.ComputeHash());

                    var header = new Ep2Header(headerVersion)
                    {
                        VersionNumber = Conversion.HexStringToByteArray(request.Ep2Version),
                        EncodingInformation = Ep2EncodingInformation.Administrative,
                        SenderIdentifierType = Ep2SenderIdentifierType.MerchantOrSacId,
                        SenderIdentifier = request.SCId.PadLeft(11, '0'),
                        PublicKeyOwnerIdentifierType = Ep2KeyOwnerIdentifierType.AcquirerId,
                        PublicKeyOwnerIdentifier = request.AcquirerId.PadLeft(11, '0'),
                        PublicKeyIndex = acqPubKey.PublicKeyIndex,
                        SessionKeyCryptogram = securitySession.SessionKeyCryptogram,
                    };
                    header.Length = header.HeaderLength + sendCoiMsg.Length;

                    using (var client = new TcpClient())
                    {
                        Trace.Write(new LogMessage(ReceiveCoiEvent, $"Connecting to acquirer endpoint {request.AcquirerEndPoint}.", LogSeverity.Information));
                        var connectionResult = client.BeginConnect(request.AcquirerEndPoint.Host, request.AcquirerEndPoint.Port, null, null);

                        try
                        {
                            //blocks till connection timeout
                            if (!connectionResult.AsyncWaitHandle.WaitOne(this.ConnectionTimeout, false))
                            {
                                client.Close();
                                throw new TimeoutException();
                            }

                            client.EndConnect(connectionResult);
                            Trace.Write(new LogMessage(ReceiveCoiEvent, $"Connected to acquirer endpoint {request.AcquirerEndPoint}.", LogSeverity.Debug));

                            // Set before the first read, so waiting for the reply is bounded by
                            // ReadTimeout.
                            client.GetStream().ReadTimeout = (int)this.ReadTimeout.TotalMilliseconds;

                            //send request to IP acceptor
                            header.MAC = securitySession.Outgoing(sendCoiMsg.ComputeHash());
                            // As in SendCoi, the MAC on the line above has to be in the header
                            // before header.Send runs.
                            var logMessage = new LogMessage(ReceiveCoiEvent, "Sending COI for Terminal " + request.TerminalId + "...", LogSeverity.Information);
                            logMessage.AddXml(configDataRequestDoc.ToXmlDocument().AppliedSecurityRules());

                            Trace.Write(logMessage);

                            header.Send(client.GetStream());
                            sendCoiMsg.Send(client.GetStream());
                            Trace.Write(new LogMessage(ReceiveCoiEvent, "Waiting for COI response...", LogSeverity.Debug));

                            //receive response from IP acceptor
                            var incomingEp2Msg = new Ep2XmlMessage { Ep2Version = sendCoiMsg.Ep2Version };
                            // The reply is framed, measured and MAC-checked exactly as in SendCoi.
                            var incomingHeader = ParseEp2Header(client.GetStream());
                            var payloadLength = incomingHeader.Length - incomingHeader.HeaderLength;
                            incomingEp2Msg.Parse(client.GetStream(), payloadLength);

                            // Verify MAC
                            if (!securitySession.VerifyIncoming(incomingHeader.MAC, incomingEp2Msg.ComputeHash()))
                            {
                                throw new Ep2ErrorException(ErrorCode.EP2CryptographicMACAlgorithmorCCVFailure, "MAC validation failed in incoming message.");
                            }

                            xmlResponse = incomingEp2Msg.Data.ToString();

                            var logMessage2 = new LogMessage(ReceiveCoiEvent, "Received COI response for Terminal " + request.TerminalId, LogSeverity.Information);
                            logMessage2.AddXml(xmlResponse.AppliedSecurityRules());

                            Trace.Write(logMessage2);
                        }
                        finally
                        {
                            //close the connection
                            connectionResult.AsyncWaitHandle.Close();
                        }
                    }

                    // Returns the verified reply XML; a MAC mismatch has already thrown
                    // Ep2ErrorException.
                    return xmlResponse;
                }
            }
        }

        /// <summary>
        /// One static namespace value shared by both builders, so every element they create lands
        /// in the EP2 namespace.
        /// </summary>
        private static XNamespace ep2Namespace = Constants.ep2Namespace;

        /// <summary>
        /// Returns the caller's prepared request document unchanged when one is supplied; otherwise
        /// it builds a cfgdatareq whose extra elements depend on ConfigDataObject.
        /// </summary>
        private XDocument BuildConfigDataRequest(ReceiveCoiRequest request, string ep2Version)
        {

            //read the generated cfgdatareq-message
            var xml = request.ConfigDataRequestMessage;
            // A supplied document skips every step below, including the per-object elements.
            if (xml == null)
            {
                //build the message from scratch
                xml = new XDocument(
                    new XDeclaration("1.0", "UTF-8", null),
                    new XElement(
                        ep2Namespace + "message",
                        new XAttribute(XNamespace.Xmlns + "ep2", ep2Namespace.NamespaceName),
                        new XAttribute("specversion", ep2Version),
                        new XElement(
                            ep2Namespace + "cfgdatareq",
                            new XAttribute("msgnum", "1"),
                            new XElement(ep2Namespace + "AcqID", request.AcquirerId.PadLeft(11, '0')),
                            new XElement(ep2Namespace + "DataReqType", ((Enum)request.DataRequestType).ToString("D")),
                            new XElement(ep2Namespace + "SCID", request.SCId.PadLeft(11, '0'))
                        )
                    )
                );

                // The switch matches exact values only, so a value naming more than one object
                // goes to the default branch.
                switch (request.ConfigDataObject)
                {
                    // Acquirer data is requested with ConfDataObj "ad", and the merchant id is
                    // sent in MctID.
                    case ConfigDataObject.AcquirerData:

                        xml.Root.Element(ep2Namespace + "cfgdatareq").Add(
                            new XElement(ep2Namespace + "ConfDataObj", "ad")
                        );

                        //the merchant-id passed for "AcquirerData" will be filled in the MctID field
                        xml.Root.Element(ep2Namespace + "cfgdatareq").Add(
                            new XElement(ep2Namespace + "MctID", request.MerchantId)
                        );
                        break;

                    case ConfigDataObject.AcquirerIssuerData:

                        xml.Root.Element(ep2Namespace + "cfgdatareq").Add(
                            new XElement(ep2Namespace + "ConfDataObj", "aisd")
                        );

                        // CommType is added only when the spec version is at least 520 and a
                        // communication type is present; for example, "510" omits it, as does
                        // NotPresent under "630".
                        if ((int.Parse(ep2Version) >= 520) && (request.CommunicationType != CommunicationType.NotPresent))
                        {
                            xml.Root.Element(ep2Namespace + "cfgdatareq").Add(
                                new XElement(ep2Namespace + "CommType", ((Enum)request.CommunicationType).ToString("D"))
                            );
                        }

                        break;

                    // Local activation data uses ConfDataObj "laid" and identifies the terminal
                    // through TrmID.
                    case ConfigDataObject.LocalActivationData:

                        xml.Root.Element(ep2Namespace + "cfgdatareq").Add(
                            new XElement(ep2Namespace + "ConfDataObj", "laid")
                        );

                        xml.Root.Element(ep2Namespace + "cfgdatareq").Add(
                            new XElement(ep2Namespace + "TrmID", request.TerminalId)
                        );
                        break;

                    // Terminal configuration data uses the shared tcd name and identifies the
                    // terminal through TrmID.
                    case ConfigDataObject.TerminalConfigurationData:

                        xml.Root.Element(ep2Namespace + "cfgdatareq").Add(
                            new XElement(ep2Namespace + "ConfDataObj", TcdNodeName)
                        );

                        xml.Root.Element(ep2Namespace + "cfgdatareq").Add(
                            new XElement(ep2Namespace + "TrmID", request.TerminalId)
                        );
                        break;

                    default:
                        // Any ConfigDataObject value other than the four cases above is rejected
                        // before anything is sent.
                        throw new NotSupportedException(
                            $"Type '{request.ConfigDataObject}' ({request.ConfigDataObject:d}) is not supported.");
                }
            }

            return xml;
        }

        /// <summary>
        /// Builds a cfgdatantf document, or takes the caller's prepared one. In both cases it then
        /// encrypts CompSecret and StatKeyPANRct under the tcd element, so the session must already
        /// be started.
        /// </summary>
        private static XDocument BuildConfigDataNotification(SendCoiRequest request, XAttribute additionalXmlNamespace, IEp2ClientSecuritySession session, string ep2Version)
        {
            //read the generated cfgdatanotification-message
            var xml = request.ConfigDataNotificationMessage;
            // Unlike the request builder, a supplied document still goes through the encryption
            // step after this block.
            if (xml == null)
            {
                //build the message from scratch
                xml = new XDocument(
                    new XDeclaration("1.0", "UTF-8", null),
                    new XElement(
                        ep2Namespace + "message",
                        new XAttribute(XNamespace.Xmlns + "ep2", ep2Namespace.NamespaceName),
                        new XAttribute("specversion", ep2Version),
                        new XElement(
                            ep2Namespace + ConfigDataNotificationNodeName,
                            new XAttribute("msgnum", "1"),
                            new XElement(ep2Namespace + "AcqID", request.AcquirerId.PadLeft(11, '0')),
                            new XElement(ep2Namespace + "DataProcCmd", ((Enum)request.DataProcessingCommand).ToString("D")),
                            new XElement(ep2Namespace + "SCID", request.SCId.PadLeft(11, '0'))
                        )
                    )
                );

                // The optional attribute is placed on the root message element, next to the ep2
                // namespace declaration.
                if (null != additionalXmlNamespace)
                {
                    xml.Root.Add(additionalXmlNamespace);
                }

                // HasFlag allows both nodes; when both flags are set, the tcd node is added before
                // the ad node, and a null node adds nothing.
                if (request.ConfigDataObject.HasFlag(ConfigDataObject.TerminalConfigurationData))
                {
                    xml.Root.Element(ep2Namespace + ConfigDataNotificationNodeName).Add(request.TCDNode);
                }

                if (request.ConfigDataObject.HasFlag(ConfigDataObject.AcquirerData))
                {
                    xml.Root.Element(ep2Namespace + ConfigDataNotificationNodeName).Add(request.ADNode);
                }
            }

            // Looks in the supplied or the built document alike; if the root lacks a cfgdatantf
            // child, this lookup throws NullReferenceException.
            var tcdNode = xml.Root.Element(ep2Namespace + ConfigDataNotificationNodeName).Element(ep2Namespace + TcdNodeName);

            if (tcdNode != null)
            {
                // A missing CompSecret is allowed and left out of encryption.
                var compSecretNode = tcdNode.Element(ep2Namespace + "CompSecret");

                // encrypt the CompSecret
                if (compSecretNode != null)
                {
                    // The element text must be Base64; it is decoded, encrypted with session key
                    // variant B and written back as Base64, and invalid text raises
                    // FormatException.
                    var toEncrypt = Convert.FromBase64String(compSecretNode.Value);
                    var enc = session.Encrypt(toEncrypt, Ep2SessionKeyVariant.B);
                    compSecretNode.Value = Convert.ToBase64String(enc);
                }

                // A missing StatKeyPANRct is likewise allowed.
                var statKeyPanNode = tcdNode.Element(ep2Namespace + "StatKeyPANRct");

                // encrypt the StatKeyPANRct
                if (statKeyPanNode != null)
                {
                    // Handled like CompSecret: Base64 is decoded, encrypted with variant B and
                    // re-encoded in place.
                    var toEncrypt = Convert.FromBase64String(statKeyPanNode.Value);
                    var enc = session.Encrypt(toEncrypt, Ep2SessionKeyVariant.B);
                    statKeyPanNode.Value = Convert.ToBase64String(enc);
                }
            }

            // The document returned has been changed in place, so a caller-supplied
            // ConfigDataNotificationMessage now holds the encrypted values.
            return xml;
        }


    }
}
