using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Xml.Linq;
using Raldatec.EP2.Common;
using Raldatec.EP2.Common.Framing;
using Raldatec.EP2.Common.Security;
using Raldatec.EP2.Common.Security.KeyManagement;
using Raldatec.EP2.Common.Security.KeyManagement.MemoryKeyStore;
using Raldatec.EP2.Common.Types;
using Raldatec.LogFramework.Client.MessageListener;
using Raldatec.LogFramework.Common;
using Raldatec.LogFramework.Common.Types;

namespace Raldatec.EP2.Client.XmlMessageSender.Fe
{
    /// <summary>
    /// Sends one authorisation request or reversal notification to an acquirer and reads its
    /// signed reply. Card data elements of the message are encrypted with the session key before
    /// sending; the values produced (encrypted PAN and expiry date, acquirer TC, session key
    /// cryptogram) stay readable on the instance until the next send.
    /// </summary>
    public class FeXmlMessageSender : XmlMessageSenderBase, IFeXmlMessageSender
    {
        private const string SendFeEvent = "Raldatec.EP2.Client.XmlMessageSender.Fe.FeXmlMessageSender.Send";

        private static readonly XNamespace ep2Namespace = Constants.ep2Namespace;

        /// <summary>
        /// Card data elements encrypted with the data variant of the session key.
        /// </summary>
        private static readonly string[] DataElementsToEncrypt = { "AppPAN", "AppExpDate", "CVC2", "Track2Dat", "Track2EqDat", "Track3Dat", "EComCardNumber" };

        /// <summary>
        /// PIN blocks, encrypted with the PIN variant.
        /// </summary>
        private static readonly string[] PinElementsToEncrypt = { "EncPIN", "NewEncPIN" };

        public TimeSpan ConnectionTimeout { get; set; }

        public TimeSpan ReadTimeout { get; set; }

        public byte[] AcquirerTC { get; private set; }

        public byte[] SessionKeyCryptogram { get; private set; }

        public byte[] AppPANEncrypted { get; private set; }

        public byte[] AppExpDateEncrypted { get; private set; }

        public byte[] Cvc2Encrypted { get; private set; }

        public byte[] ECommerceCardNumberEncrypted { get; private set; }

        public FeXmlMessageSender()
        {
            ConnectionTimeout = TimeSpan.FromSeconds(20);
            // -1 ms becomes an infinite read timeout on the network stream.
            ReadTimeout = TimeSpan.FromMilliseconds(-1);
        }

        public List<XDocument> SendAuthorisationRequest(FeRequestInformation requestInformation, XElement requestMessage)
        {
            return SendAuthorisationRequest(requestInformation, requestMessage, null);
        }

        /// <summary>
        /// Returns the request as sent (encrypted) and, unless DontSend is set, the verified reply.
        /// The acquirer TC is computed over the plain request and the reply when the application
        /// gives a TC data object list.
        /// </summary>
        public List<XDocument> SendAuthorisationRequest(FeRequestInformation requestInformation, XElement requestMessage, XElement additionalFieldsToEncrypt)
        {
            var plainRequest = new XDocument(requestMessage);
            var panBytes = ReadBase64(additionalFieldsToEncrypt?.Element("AppPAN"));
            var expDateBytes = ReadBase64(additionalFieldsToEncrypt?.Element("AppExpDate"));

            return Send(requestInformation, requestMessage, session =>
            {
                AppPANEncrypted = panBytes != null ? session.Encrypt(panBytes, Ep2SessionKeyVariant.B) : AppPANEncrypted;
                AppExpDateEncrypted = expDateBytes != null ? session.Encrypt(expDateBytes, Ep2SessionKeyVariant.B) : AppExpDateEncrypted;
            }, (session, response) =>
            {
                if (requestInformation.AcqTcDol != null)
                {
                    var pan = panBytes?.ByteArrayToHexString().ToUpper().TrimEnd('F') ?? string.Empty;
                    AcquirerTC = session.GenerateTC(DolHelper.GenerateDOL(plainRequest, response, requestInformation.AcqTcDol, pan));
                }
            }, requestInformation.DontSend);
        }

        public List<XDocument> SendReversalNotification(FeRequestInformation requestInformation, XElement requestMessage)
        {
            return Send(requestInformation, requestMessage, session => { }, (session, response) => { }, false);
        }

        private List<XDocument> Send(FeRequestInformation requestInformation, XElement requestMessage,
            Action<IEp2ClientSecuritySession> encryptAdditionalFields, Action<IEp2ClientSecuritySession, XDocument> afterResponse, bool dontSend)
        {
            try
            {
                AcquirerTC = SessionKeyCryptogram = AppPANEncrypted = AppExpDateEncrypted = Cvc2Encrypted = ECommerceCardNumberEncrypted = null;

                Trace.Write(new LogMessage(SendFeEvent, "Starting FE for sender with identifier " + requestInformation.SenderIdentifier, LogSeverity.Information));

                if (string.IsNullOrEmpty(requestInformation.SenderIdentifier))
                {
                    throw new ArgumentException(@"SenderIdentifier");
                }

                if (string.IsNullOrEmpty(requestInformation.PublicKeyOwnerIdentifier))
                {
                    throw new ArgumentException(@"PublicKeyOwnerIdentifier");
                }

                if (string.IsNullOrEmpty(requestInformation.Ep2SpecVersion))
                {
                    throw new ArgumentException(@"Ep2SpecVersion");
                }

                int ep2SpecVersion = int.Parse(requestInformation.Ep2SpecVersion);

                var xdocs = new List<XDocument>();

                var keyStore = new MemoryKeyStore();
                var publicKey = Ep2Key.Parse(requestInformation.AcquirerPublicKey, requestInformation.AcquirerPublicKeyFormat);
                var publicKeyIdentifier = new Ep2KeyIdentifier(Ep2KeyType.AcqMasterKey, publicKey);
                keyStore.AddKey(publicKeyIdentifier, publicKey);

                var sessionFactory = new Ep2ClientSecuritySessionFactory(new RNGCryptoServiceProvider(), new Ep2Cryptography(keyStore, keyStore));

                using (var session = sessionFactory.StartClientSession(ep2SpecVersion, publicKeyIdentifier,
                    requestInformation.ComponentSecret, requestInformation.SenderIdentifier))
                {
                    SessionKeyCryptogram = session.SessionKeyCryptogram;

                    // The message is changed in place: its card data goes out encrypted, and the
                    // caller's conversation holds what was sent.
                    var requestDocument = requestMessage.Document ?? new XDocument(requestMessage);
                    EncryptElements(requestDocument, session);
                    encryptAdditionalFields(session);
                    xdocs.Add(requestDocument);

                    if (dontSend)
                    {
                        afterResponse(session, null);
                        return xdocs;
                    }

                    var ep2SenderMessage = new Ep2XmlMessage(requestDocument, requestInformation.Ep2SpecVersion);

                    var header = new Ep2Header(ep2SpecVersion >= 630 ? Ep2HeaderVersion.Version3 : Ep2HeaderVersion.Version2)
                    {
                        VersionNumber = Conversion.HexStringToByteArray(requestInformation.Ep2SpecVersion),
                        EncodingInformation = Ep2EncodingInformation.Encrypted,
                        SenderIdentifierType = Ep2SenderIdentifierType.Terminal,
                        SenderIdentifier = requestInformation.SenderIdentifier.PadLeft(8, '0'),
                        PublicKeyOwnerIdentifierType = Ep2KeyOwnerIdentifierType.Acquirer,
                        PublicKeyOwnerIdentifier = requestInformation.PublicKeyOwnerIdentifier.PadLeft(11, '0'),
                        PublicKeyIndex = publicKey.PublicKeyIndex,
                        SessionKeyCryptogram = session.SessionKeyCryptogram
                    };
                    header.Length = header.HeaderLength + ep2SenderMessage.Length;
                    header.MAC = session.Outgoing(ep2SenderMessage.ComputeHash());

                    using (var client = new TcpClient())
                    {
                        Trace.Write(new LogMessage(SendFeEvent,
                            string.Format("Connecting to acquirer endpoint {0}.", requestInformation.AcquirerEndPoint), LogSeverity.Information));
                        var result = client.BeginConnect(requestInformation.AcquirerEndPoint.Host, requestInformation.AcquirerEndPoint.Port, null, null);

                        try
                        {
                            if (!result.AsyncWaitHandle.WaitOne(ConnectionTimeout, false))
                            {
                                client.Close();
                                throw new TimeoutException();
                            }

                            client.EndConnect(result);
                            client.GetStream().ReadTimeout = (int)ReadTimeout.TotalMilliseconds;

                            var logMessage = new LogMessage(SendFeEvent, "Sending FE message for sender with identifier " + requestInformation.SenderIdentifier + "...", LogSeverity.Information);
                            logMessage.AddXml(requestDocument.ToXmlDocument().AppliedSecurityRules());
                            Trace.Write(logMessage);

                            header.Send(client.GetStream());
                            ep2SenderMessage.Send(client.GetStream());

                            var ep2ReceiverMessage = new Ep2XmlMessage { Ep2Version = ep2SenderMessage.Ep2Version };
                            var headerReceived = ParseEp2Header(client.GetStream());
                            ep2ReceiverMessage.Parse(client.GetStream(), headerReceived.Length - headerReceived.HeaderLength);

                            if (!session.VerifyIncoming(headerReceived.MAC, ep2ReceiverMessage.ComputeHash()))
                            {
                                throw new Ep2ErrorException(ErrorCode.SecurityInformationIsInvalidOrAbsent, "MAC validation failed in incoming message.");
                            }

                            xdocs.Add(ep2ReceiverMessage.Data);

                            var logMessage2 = new LogMessage(SendFeEvent, "Received FE message for sender with identifier " + requestInformation.SenderIdentifier, LogSeverity.Information);
                            logMessage2.AddXml(ep2ReceiverMessage.Data.ToXmlDocument().AppliedSecurityRules());
                            Trace.Write(logMessage2);
                        }
                        finally
                        {
                            result.AsyncWaitHandle.Close();
                        }
                    }

                    afterResponse(session, xdocs[1]);
                }

                Trace.Write(new LogMessage(SendFeEvent, "FE for sender with identifier " + requestInformation.SenderIdentifier + " completed successfully", LogSeverity.Information));
                return xdocs;
            }
            catch (Exception e)
            {
                Trace.Write(new LogMessage(SendFeEvent,
                    string.Format("FE for sender with identifier {0} failed: {1}", requestInformation.SenderIdentifier, e), LogSeverity.Critical));
                throw;
            }
        }

        /// <summary>
        /// Replaces the Base64 content of each card data element with its Base64 ciphertext and
        /// keeps the ciphertexts the submission needs later.
        /// </summary>
        private void EncryptElements(XDocument document, IEp2ClientSecuritySession session)
        {
            foreach (var element in document.Descendants().Where(e => e.Name.Namespace == ep2Namespace).ToList())
            {
                var name = element.Name.LocalName;
                byte[] encrypted;
                if (DataElementsToEncrypt.Contains(name))
                {
                    encrypted = session.Encrypt(Convert.FromBase64String(element.Value), Ep2SessionKeyVariant.B);
                }
                else if (PinElementsToEncrypt.Contains(name))
                {
                    encrypted = session.Encrypt(Convert.FromBase64String(element.Value), Ep2SessionKeyVariant.PIN, false);
                }
                else
                {
                    continue;
                }

                element.Value = Convert.ToBase64String(encrypted);
                switch (name)
                {
                    case "AppPAN": AppPANEncrypted = encrypted; break;
                    case "AppExpDate": AppExpDateEncrypted = encrypted; break;
                    case "CVC2": Cvc2Encrypted = encrypted; break;
                    case "EComCardNumber": ECommerceCardNumberEncrypted = encrypted; break;
                }
            }
        }

        private static byte[] ReadBase64(XElement element)
        {
            return element == null ? null : Convert.FromBase64String(element.Value);
        }
    }
}
