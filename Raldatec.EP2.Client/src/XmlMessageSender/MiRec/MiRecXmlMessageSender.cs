using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Raldatec.EP2.Common;
using Raldatec.EP2.Common.Framing;
using Raldatec.EP2.Common.Security;
using Raldatec.EP2.Common.Security.KeyManagement;
using Raldatec.EP2.Common.Security.KeyManagement.MemoryKeyStore;
using Raldatec.EP2.Common.Types;
using Raldatec.LogFramework.Client.MessageListener;
using Raldatec.LogFramework.Common.Types;

namespace Raldatec.EP2.Client.XmlMessageSender.MiRec
{
    /// <summary>
    /// Requests the reconciliation advice file (RAF) of a merchant from an acquirer: sends one
    /// signed request and reads the signed reply, which holds the whole file.
    /// </summary>
    public class MiRecXmlMessageSender : XmlMessageSenderBase, IMiRecXmlMessageSender
    {
        private static readonly XNamespace ep2Namespace = Raldatec.EP2.Common.Constants.ep2Namespace;

        public int BufferSize { get; set; }

        public TimeSpan ConnectionTimeout { get; set; }

        public bool RaiseExceptionOnEp2Error { get; set; }

        public TimeSpan ReadTimeout { get; set; }

        public MiRecXmlMessageSender()
        {
            BufferSize = 16 * 1024;
            ConnectionTimeout = TimeSpan.FromSeconds(20);
            // -1 ms becomes an infinite read timeout on the network stream.
            ReadTimeout = TimeSpan.FromMilliseconds(-1);
            RaiseExceptionOnEp2Error = true;
        }

        public string GetRAF(IMiRecRequest requestData)
        {
            using (var ms = new MemoryStream())
            {
                GetRAF(requestData, ms);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        public string GetRAF(string ep2Version, DateTime peEndDate, string merchantId, string pmsId, string acquirerId, byte[] acquirerPublicKey, PublicKeyFormat acquirerPublicKeyFormat, byte[] pmsComponentSecret, DnsEndPoint endpoint)
        {
            return GetRAF(CreateRequest(ep2Version, peEndDate, merchantId, pmsId, acquirerId, acquirerPublicKey, acquirerPublicKeyFormat, pmsComponentSecret, endpoint));
        }

        public void GetRAF(string ep2Version, DateTime peEndDate, string merchantId, string pmsId, string acquirerId, byte[] acquirerPublicKey, PublicKeyFormat publicKeyFormat, byte[] pmsComponentSecret, DnsEndPoint endpoint, Stream responseStream)
        {
            GetRAF(CreateRequest(ep2Version, peEndDate, merchantId, pmsId, acquirerId, acquirerPublicKey, publicKeyFormat, pmsComponentSecret, endpoint), responseStream);
        }

        public void SaveRAF(IMiRecRequest requestData, string fileName, FileMode fileMode = FileMode.CreateNew)
        {
            using (var fileStream = new FileStream(fileName, fileMode, FileAccess.Write))
            {
                GetRAF(requestData, fileStream);
            }
        }

        public void SaveRAF(string ep2Version, DateTime peEndDate, string merchantId, string pmsId, string acquirerId, byte[] acquirerPublicKey, PublicKeyFormat acquirerPublicKeyFormat, byte[] pmsComponentSecret, DnsEndPoint endpoint, string fileName, FileMode fileMode)
        {
            SaveRAF(CreateRequest(ep2Version, peEndDate, merchantId, pmsId, acquirerId, acquirerPublicKey, acquirerPublicKeyFormat, pmsComponentSecret, endpoint), fileName, fileMode);
        }

        /// <summary>
        /// Writes the reply's XML to the stream once its MAC is verified. An error notification
        /// from the acquirer is thrown as Ep2ErrorException when RaiseExceptionOnEp2Error is set,
        /// otherwise it is written like a RAF for the caller to check.
        /// </summary>
        public void GetRAF(IMiRecRequest request, Stream responseStream)
        {
            using (new LogFramework.Client.Correlation("Ep2MerchantId", request.MerchantId))
            {
                try
                {
                    request.Validate();
                    Trace.Write(new LogMessage(Constants.EventIds.RAF_CLIENT, "Requesting RAF: " + request, LogSeverity.Information));

                    int ep2SpecVersion = int.Parse(request.Ep2Version);

                    var keyStore = new MemoryKeyStore();
                    var publicKey = Ep2Key.Parse(request.AcquirerPublicKey, request.AcquirerPublicKeyFormat);
                    var publicKeyIdentifier = new Ep2KeyIdentifier(Ep2KeyType.AcqMasterKey, publicKey);
                    keyStore.AddKey(publicKeyIdentifier, publicKey);

                    var sessionFactory = new Ep2ClientSecuritySessionFactory(new RNGCryptoServiceProvider(), new Ep2Cryptography(keyStore, keyStore));

                    using (var session = sessionFactory.StartClientSession(ep2SpecVersion, publicKeyIdentifier, request.PMSComponentSecret, request.PMSId))
                    {
                        var ep2SenderMessage = new Ep2XmlMessage(request.XmlMessage ?? BuildRafRequest(request), request.Ep2Version);

                        var header = new Ep2Header(ep2SpecVersion >= 630 ? Ep2HeaderVersion.Version3 : Ep2HeaderVersion.Version2)
                        {
                            VersionNumber = Conversion.HexStringToByteArray(request.Ep2Version),
                            EncodingInformation = Ep2EncodingInformation.Mac,
                            SenderIdentifierType = Ep2SenderIdentifierType.MerchantOrSacId,
                            SenderIdentifier = request.PMSId.PadLeft(11, '0'),
                            PublicKeyOwnerIdentifierType = Ep2KeyOwnerIdentifierType.Acquirer,
                            PublicKeyOwnerIdentifier = request.AcquirerId.PadLeft(11, '0'),
                            PublicKeyIndex = publicKey.PublicKeyIndex,
                            SessionKeyCryptogram = session.SessionKeyCryptogram
                        };
                        header.Length = header.HeaderLength + ep2SenderMessage.Length;
                        header.MAC = session.Outgoing(ep2SenderMessage.ComputeHash());

                        using (var client = new TcpClient())
                        {
                            Trace.Write(new LogMessage(Constants.EventIds.RAF_CLIENT, $"Connecting to acquirer endpoint {request.AcquirerEndPoint}.", LogSeverity.Information));
                            var result = client.BeginConnect(request.AcquirerEndPoint.Host, request.AcquirerEndPoint.Port, null, null);

                            try
                            {
                                if (!result.AsyncWaitHandle.WaitOne(ConnectionTimeout, false))
                                {
                                    client.Close();
                                    throw new TimeoutException();
                                }

                                client.EndConnect(result);
                                client.GetStream().ReadTimeout = (int)ReadTimeout.TotalMilliseconds;

                                header.Send(client.GetStream());
                                ep2SenderMessage.Send(client.GetStream());

                                var headerReceived = ParseEp2Header(client.GetStream());
                                var body = ReadBody(client.GetStream(), headerReceived.Length - headerReceived.HeaderLength);

                                var receivedMessage = new Ep2XmlMessage { Ep2Version = request.Ep2Version };
                                receivedMessage.Parse(new MemoryStream(body), body.Length);
                                if (!session.VerifyIncoming(headerReceived.MAC, receivedMessage.ComputeHash()))
                                {
                                    throw new Ep2ErrorException(ErrorCode.SecurityInformationIsInvalidOrAbsent, "MAC validation failed in incoming message.");
                                }

                                var first = receivedMessage.Data.Root?.Elements().FirstOrDefault();
                                if (RaiseExceptionOnEp2Error && first != null && first.Name.LocalName == "errntf")
                                {
                                    var code = first.Element(ep2Namespace + "ErrCode")?.Value;
                                    throw new Ep2ErrorException((ErrorCode)int.Parse(code ?? "0"), "Acquirer answered the RAF request with error " + code + ".");
                                }

                                responseStream.Write(body, 0, body.Length);
                                responseStream.Flush();
                            }
                            finally
                            {
                                result.AsyncWaitHandle.Close();
                            }
                        }
                    }

                    Trace.Write(new LogMessage(Constants.EventIds.RAF_CLIENT, $"RAF for merchant {request.MerchantId} received.", LogSeverity.Information));
                }
                catch (Exception e)
                {
                    Trace.Write(new LogMessage(Constants.EventIds.RAF_CLIENT, $"RAF for merchant {request.MerchantId} failed: {e}", LogSeverity.Error));
                    throw;
                }
            }
        }

        /// <summary>
        /// Reads the body in chunks of BufferSize bytes.
        /// </summary>
        private byte[] ReadBody(Stream stream, int length)
        {
            var body = new byte[length];
            var read = 0;
            while (read < length)
            {
                var count = stream.Read(body, read, Math.Min(BufferSize, length - read));
                if (count == 0)
                {
                    throw new Ep2ErrorException(ErrorCode.IncorrectMessageLength, $"Expected {length} message bytes, got {read}.");
                }
                read += count;
            }
            return body;
        }

        private static XDocument BuildRafRequest(IMiRecRequest request)
        {
            return new XDocument(new XDeclaration("1.0", "UTF-8", null),
                new XElement(ep2Namespace + "message",
                    new XAttribute(XNamespace.Xmlns + "ep2", ep2Namespace.NamespaceName),
                    new XAttribute("specversion", request.Ep2Version),
                    new XElement(ep2Namespace + "rafreq",
                        new XAttribute("msgnum", "1"),
                        new XElement(ep2Namespace + "AcqID", request.AcquirerId),
                        new XElement(ep2Namespace + "MctID", request.MerchantId),
                        new XElement(ep2Namespace + "PeEndDate", request.PeEndDate.ToString(Raldatec.EP2.Common.Constants.Ep2DateFormat)),
                        new XElement(ep2Namespace + "PMSID", request.PMSId))));
        }

        private static MiRecRequest CreateRequest(string ep2Version, DateTime peEndDate, string merchantId, string pmsId, string acquirerId, byte[] acquirerPublicKey, PublicKeyFormat acquirerPublicKeyFormat, byte[] pmsComponentSecret, DnsEndPoint endpoint)
        {
            return new MiRecRequest
            {
                Ep2Version = ep2Version,
                PeEndDate = peEndDate,
                MerchantId = merchantId,
                PMSId = pmsId,
                AcquirerId = acquirerId,
                AcquirerPublicKey = acquirerPublicKey,
                AcquirerPublicKeyFormat = acquirerPublicKeyFormat,
                PMSComponentSecret = pmsComponentSecret,
                AcquirerEndPoint = endpoint
            };
        }
    }
}
