// Stand-in for the ep2 acquirer / service-centre host (the server is not here): listens on
// 127.0.0.1, reads ep2 frames, opens the sender's session key with its private key, checks the
// MAC and the component secret, hands each message to the request processor the model's
// server-side repository has registered for the message's interface, and answers signed.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using System.Xml.Serialization;
using Raldatec.EP2.Common;
using Raldatec.EP2.Common.Framing;
using Raldatec.EP2.Common.Interfaces;
using Raldatec.EP2.Common.Security;
using Raldatec.EP2.Common.Security.Helpers;
using Raldatec.EP2.Common.Security.KeyManagement;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Common;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.ModelRepository;
using Raldatec.EP2.Model.ModelRepository.Contract;

namespace Ep2Host
{
    /// <summary>
    /// One ep2 host on 127.0.0.1. Data (terminals, PMS, rules, configuration objects) comes from
    /// the data file; submissions are kept in the store directory, from which RAFs are built.
    /// </summary>
    public class Ep2HostServer : IDisposable
    {
        private readonly TcpListener listener;
        private readonly IRSAKey privateKey;
        private readonly Ep2Cryptography cryptography = new Ep2Cryptography(null, null);
        private Thread acceptThread;

        public Ep2HostServer(string dataFile, string storeDirectory, int port = 0)
        {
            Data = new HostData(dataFile, storeDirectory);
            using (var reader = File.OpenText(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(dataFile)), Data.PrivateKeyFile)))
            {
                privateKey = (RSAKey)new XmlSerializer(typeof(RSAKey)).Deserialize(reader);
            }

            Repository = new Ep2ModelRepositoryFactory(new HostModelLogger(), new NoExtensionProvider(), new HostInternationalizationConfiguration())
                .GetEp2ModelRepositoryServerSide();
            Repository.RegisterRequestProcessorFactory(Ep2Interface.SiInit, new ProcessorFactory(() => new SiInitProcessor(this)));
            Repository.RegisterRequestProcessorFactory(Ep2Interface.SiConfig, new ProcessorFactory(() => new SiConfigProcessor(this)));
            Repository.RegisterRequestProcessorFactory(Ep2Interface.Coi, new ProcessorFactory(() => new CoiProcessor(this)));
            Repository.RegisterRequestProcessorFactory(Ep2Interface.Fe, new ProcessorFactory(() => new FeProcessor(this)));
            Repository.RegisterRequestProcessorFactory(Ep2Interface.MiSubm, new ProcessorFactory(() => new MiSubmProcessor(this)));
            Repository.RegisterRequestProcessorFactory(Ep2Interface.MiRec, new ProcessorFactory(() => new MiRecProcessor(this)));

            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public HostData Data { get; }

        public IEp2ModelRepositoryServerSide Repository { get; }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        /// <summary>
        /// Every message the host received, as text, for callers that check what the host saw.
        /// </summary>
        public System.Collections.Concurrent.ConcurrentQueue<XDocument> Received { get; } = new System.Collections.Concurrent.ConcurrentQueue<XDocument>();

        public Ep2HostServer Start()
        {
            listener.Start();
            acceptThread = new Thread(AcceptLoop) { IsBackground = true };
            acceptThread.Start();
            return this;
        }

        public void Dispose()
        {
            listener.Stop();
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Serves one connection: message after message, until a processor ends the session or
        /// the client closes.
        /// </summary>
        private void Serve(TcpClient client)
        {
            using (client)
            {
                var stream = client.GetStream();
                var connection = new HostConnection();
                try
                {
                    while (true)
                    {
                        IEp2Header header;
                        try
                        {
                            header = Ep2Header.ParseAsync(stream, CancellationToken.None).Result;
                        }
                        catch (AggregateException)
                        {
                            return;
                        }

                        var version = Conversion.ByteArrayToHexString(header.VersionNumber);
                        var message = new Ep2XmlMessage { Ep2Version = version };
                        message.Parse(stream, header.Length - header.HeaderLength);
                        Received.Enqueue(message.Data);

                        XDocument response;
                        try
                        {
                            if (connection.SessionKey == null)
                            {
                                OpenSession(connection, header, version);
                            }

                            if (header.MAC != null && !MacMatches(connection, header.MAC, message.ComputeHash()))
                                throw new Ep2ErrorException(ErrorCode.IncorrectMac, "MAC of the request does not match.");

                            response = Dispatch(connection, header, version, message.Data);
                        }
                        catch (Exception ex)
                        {
                            var code = (ex as Ep2ErrorException)?.ErrorCode ?? ErrorCode.InternalSystemError;
                            Console.Error.WriteLine($"ep2 host: {ex.GetType().Name}: {ex.Message}");
                            response = Repository.GetErrorNotificationSerializer(version)
                                .SerializeErrorNotification(code, connection.TerminalId, null, null, Data.AcquirerId, version);
                            connection.Finished = true;
                        }

                        Send(stream, connection, header, version, response);
                        if (connection.Finished)
                            return;
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>
        /// The first message of a connection decides the interface; a message name several
        /// interfaces share (sessstart, cfgdatantf) is told apart by the owner of the key the
        /// sender used: service centre (SiConfig), acquirer id (COI), else the acquirer (SiInit).
        /// </summary>
        private XDocument Dispatch(HostConnection connection, IEp2Header header, string version, XDocument request)
        {
            var messageName = request.Root.Elements().First().Name.LocalName;
            if (connection.Interface == null)
            {
                var candidates = Repository.GetInterfacesForMessage(version, messageName);
                var preferred = header.PublicKeyOwnerIdentifierType == Ep2KeyOwnerIdentifierType.ServiceCenter ? Ep2Interface.SiConfig
                    : header.PublicKeyOwnerIdentifierType == Ep2KeyOwnerIdentifierType.AcquirerId ? Ep2Interface.Coi
                    : Ep2Interface.SiInit;
                connection.Interface = candidates.Count > 1 && candidates.Contains(preferred) ? preferred : candidates.First();
            }
            var ep2Interface = connection.Interface;
            if (connection.Processor == null)
            {
                connection.Processor = (IHostRequestProcessor)Repository.GetRequestProcessorFactory(ep2Interface).GetRequestProcessor();
            }

            return connection.Processor.Process(new HostRequest
            {
                Version = version,
                MessageName = messageName,
                Xml = request,
                Connection = connection,
                Model = Repository.GetRequestMessageInfo(version, ep2Interface, messageName)?.Model
            });
        }

        /// <summary>
        /// Decrypts the session key cryptogram: 7F, sender (8), session key (16, from 7.0 on 24),
        /// component secret (before 7.0 followed by random fill). The component secret must be the
        /// one the data file holds for the sender.
        /// </summary>
        private void OpenSession(HostConnection connection, IEp2Header header, string version)
        {
            var ep2Version = int.Parse(version);
            var block = cryptography.RsaDecrypt(header.SessionKeyCryptogram, privateKey);
            if (ep2Version >= 700)
                block = cryptography.OAEPUnpad(block, privateKey);

            var keyLength = ep2Version >= 700 ? 24 : 16;
            var secret = Data.GetComponentSecret(header.SenderIdentifier);
            if (block[0] != 0x7F || secret == null || !block.Skip(9 + keyLength).Take(secret.Length).SequenceEqual(secret))
                throw new Ep2ErrorException(ErrorCode.SecurityError, $"Unknown sender {header.SenderIdentifier} or wrong component secret.");

            connection.Ep2Version = ep2Version;
            connection.SessionKey = block.Skip(9).Take(keyLength).ToArray();
        }

        private bool MacMatches(HostConnection connection, byte[] mac, byte[] hash)
        {
            return SessionMac(connection, Ep2SessionKeyVariant.MacSend, hash).SequenceEqual(mac);
        }

        private byte[] SessionMac(HostConnection connection, Ep2SessionKeyVariant variant, byte[] hash)
        {
            var key = SessionKeyHelper.GetVariant(cryptography, connection.Ep2Version, variant, connection.SessionKey);
            return cryptography.GenerateMac(hash, key);
        }

        /// <summary>
        /// Decrypts a card data element the client encrypted with a session key variant.
        /// </summary>
        internal byte[] Decrypt(HostConnection connection, byte[] ciphertext, Ep2SessionKeyVariant variant, bool removePadding)
        {
            var key = SessionKeyHelper.GetVariant(cryptography, connection.Ep2Version, variant, connection.SessionKey);
            return cryptography.TripleDesDecrypt(ciphertext, key, removePadding);
        }

        private void Send(Stream stream, HostConnection connection, IEp2Header request, string version, XDocument response)
        {
            var message = new Ep2XmlMessage(response, version);
            var header = new Ep2Header(request.HeaderVersion)
            {
                VersionNumber = request.VersionNumber,
                EncodingInformation = connection.SessionKey != null ? Ep2EncodingInformation.Mac : Ep2EncodingInformation.Cleartext,
                SenderIdentifierType = Ep2SenderIdentifierType.MerchantOrSacId,
                SenderIdentifier = request.PublicKeyOwnerIdentifier,
                PublicKeyOwnerIdentifierType = request.PublicKeyOwnerIdentifierType,
                PublicKeyOwnerIdentifier = request.PublicKeyOwnerIdentifier,
                PublicKeyIndex = request.PublicKeyIndex,
            };
            header.Length = header.HeaderLength + message.Length;
            if (connection.SessionKey != null)
                header.MAC = SessionMac(connection, Ep2SessionKeyVariant.MacReceive, message.ComputeHash());
            header.Send(stream);
            message.Send(stream);
        }
    }
}
