/*
 * Sends one MI submission message to an acquirer over TCP inside an EP2 client security session
 * and returns the verified reply as XML. SendData checks the identifiers and puts the acquirer
 * public key into a fresh in-memory key store. From that store it builds a session factory and
 * starts a session. It then connects with a bounded wait and writes a header carrying the frame
 * length and a MAC over the body, then the body copied from the caller's stream. It reads the
 * reply header and body and checks the reply MAC before returning. Any failure is logged as
 * critical and rethrown unchanged.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Xml.Linq;
using Raldatec.EP2.Common;
using Raldatec.EP2.Common.Framing;
using Raldatec.EP2.Common.Interfaces;
using Raldatec.EP2.Common.Security;
using Raldatec.EP2.Common.Security.KeyManagement;
using Raldatec.EP2.Common.Security.KeyManagement.MemoryKeyStore;
using Raldatec.EP2.Common.Types;
using Raldatec.LogFramework.Client.MessageListener;
using Raldatec.LogFramework.Common.Types;

namespace Raldatec.EP2.Client.XmlMessageSender.MiSubm
{
    public class MiSubmXmlMessageSender : XmlMessageSenderBase, IMiSubmXmlMessageSender
    {
        /// <summary>
        /// Event name attached to every log entry this sender writes, on both the success and the
        /// failure path.
        /// </summary>
        private const string StartSubmEvent = "Raldatec.EP2.Client.XmlMessageSender.Mi.MiXmlMessageSender.SendSubmissionRequest";

        /// <summary>
        /// Bounds only the wait for the TCP connection to open; when it runs out, SendData throws
        /// TimeoutException.
        /// </summary>
        public TimeSpan ConnectionTimeout { get; set; }
        public TimeSpan ReadTimeout { get; set; }

        public MiSubmXmlMessageSender()
        {
            ConnectionTimeout = TimeSpan.FromSeconds(20);
            // -1 ms casts to -1 at the point where it is applied to the network stream, which
            // NetworkStream treats as an infinite read timeout.
            ReadTimeout = TimeSpan.FromMilliseconds(-1);
        }

        public List<XDocument> SendData(MiSubmRequestInformation requestInformation, Stream stream, Ep2HeaderOption options = Ep2HeaderOption.Normal)
        {
            try
            {
                // This runs before any check, so a missing SenderIdentifier is still logged, with
                // empty text in its place, before the exception below.
                Trace.Write(new LogMessage(StartSubmEvent, "Starting MI for sender with identifier " + requestInformation.SenderIdentifier, LogSeverity.Information));

                if (string.IsNullOrEmpty(requestInformation.SenderIdentifier))
                {
                    // Each check below throws with only the property name as its message, and the
                    // outer catch logs it and rethrows it.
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

                // int.Parse throws FormatException for a non-numeric version, so text such as
                // "06.30" fails here before any network activity.
                int ep2SpecVersion = int.Parse(requestInformation.Ep2SpecVersion);

                List<XDocument> xdocs = new List<XDocument>();

                // The store is created per call and holds only the acquirer key. The same store is
                // handed to Ep2Cryptography twice, so both of its store roles see just this one
                // key.
                MemoryKeyStore keyStore = new MemoryKeyStore();

                Ep2Key publicKey = Ep2Key.Parse(requestInformation.AcquirerPublicKey, requestInformation.AcquirerPublicKeyFormat);
                // The session is started with this identifier, which is how it locates the key
                // just added under type AcqMasterKey.
                Ep2KeyIdentifier publicKeyIdentifier = new Ep2KeyIdentifier(Ep2KeyType.AcqMasterKey, publicKey);

                keyStore.AddKey(publicKeyIdentifier, publicKey);

                Ep2ClientSecuritySessionFactory sessionFactory = new Ep2ClientSecuritySessionFactory(
                    new RNGCryptoServiceProvider(), new Ep2Cryptography(keyStore, keyStore));

                // The session is disposed when the exchange ends or throws; it supplies the
                // session key cryptogram for the header and computes and checks the MACs.
                using (IEp2ClientSecuritySession session = sessionFactory
                    .StartClientSession(ep2SpecVersion, publicKeyIdentifier,
                        requestInformation.ComponentSecret, requestInformation.SenderIdentifier))
                {
                    using (TcpClient client = new TcpClient())
                    {
                        Trace.Write(new LogMessage(StartSubmEvent,
                            string.Format("Connecting to acquirer endpoint {0}.", requestInformation.AcquirerEndPoint),
                            LogSeverity.Information));
                        // BeginConnect plus a wait on its handle is used so the connection attempt
                        // can be abandoned after ConnectionTimeout.
                        var result = client.BeginConnect(
                            requestInformation.AcquirerEndPoint.Host,
                            requestInformation.AcquirerEndPoint.Port,
                            null,
                            null);

                        try
                        {
                            // On timeout the socket is closed before throwing, so the pending
                            // connect is not completed by EndConnect.
                            if (!result.AsyncWaitHandle.WaitOne(ConnectionTimeout, false))
                            {
                                client.Close();
                                throw new TimeoutException();
                            }

                            // EndConnect rethrows any error from the connect attempt, such as a
                            // refused connection.
                            client.EndConnect(result);

                            Trace.Write(new LogMessage(StartSubmEvent,
                                string.Format("Connected to acquirer endpoint {0}.",
                                    requestInformation.AcquirerEndPoint), LogSeverity.Debug));

                            client.GetStream().ReadTimeout = (int)ReadTimeout.TotalMilliseconds;

                            // The body is taken from the caller's stream, which is read rather
                            // than produced from XML here.
                            Ep2StreamMessage ep2SenderMessage = new Ep2StreamMessage(stream, requestInformation.Ep2SpecVersion);

                            Ep2HeaderVersion ep2HeaderVersion = Ep2HeaderVersion.Version2;
                            int ep2Version;
                            // Header layout depends on the numeric version: 630 or above selects
                            // Version3, so "0630" gives Version3 and "0620" gives Version2.
                            if (int.TryParse(requestInformation.Ep2SpecVersion, out ep2Version))
                            {
                                ep2HeaderVersion = (ep2Version >= 630) ? Ep2HeaderVersion.Version3 : Ep2HeaderVersion.Version2;
                            }

                            // PadLeft only adds zeros and never shortens, so "1234" becomes
                            // "00001234", while an identifier longer than 8 or 11 characters is
                            // sent at its full length.
                            IEp2Header headerSent = new Ep2Header(ep2HeaderVersion)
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

                            // Length covers the whole frame, header plus body; the receiver uses
                            // the same subtraction to find the body size.
                            headerSent.Length = headerSent.HeaderLength + ep2SenderMessage.Length;
                            // The MAC is derived through the session from the body hash, so it is
                            // bound to this session's key cryptogram placed in the same header.
                            headerSent.MAC = session.Outgoing(ep2SenderMessage.ComputeHash());

                            // With ModifySecurity every MAC byte is overwritten with zero while
                            // the array keeps its length, so the frame still has the expected
                            // layout.
                            if (options == Ep2HeaderOption.ModifySecurity)
                            {
                                Array.Clear(headerSent.MAC, 0, headerSent.MAC.Length);
                            }

                            Trace.Write(new LogMessage(StartSubmEvent, "Sending MI Message for sender with identifier " + requestInformation.SenderIdentifier + "...", LogSeverity.Information));

                            // The header must be written before the body on the same stream,
                            // because the peer reads the header first to learn how many body bytes
                            // follow.
                            headerSent.Send(client.GetStream());

                            ep2SenderMessage.Send(client.GetStream());

                            Trace.Write(new LogMessage(StartSubmEvent,
                                "Waiting for MI response...", LogSeverity.Debug));

                            Ep2XmlMessage ep2ReceiverMessage = new Ep2XmlMessage();
                            // The reply is parsed under the same EP2 version as the request.
                            ep2ReceiverMessage.Ep2Version = ep2SenderMessage.Ep2Version;

                            var headerReceived = ParseEp2Header(client.GetStream());
                            // Body size is total length minus header length; for example, Length
                            // 500 with HeaderLength 120 reads 380 bytes.
                            var length = headerReceived.Length - headerReceived.HeaderLength;
                            ep2ReceiverMessage.Parse(client.GetStream(), length);

                            // A reply whose MAC does not match its body hash is rejected with
                            // SecurityInformationIsInvalidOrAbsent rather than returned.
                            if (!session.VerifyIncoming(headerReceived.MAC, ep2ReceiverMessage.ComputeHash()))
                            {
                                throw new Ep2ErrorException(ErrorCode.SecurityInformationIsInvalidOrAbsent,
                                    "MAC validation failed in incoming message.");
                            }

                            // Only the reply is collected, so a successful call returns a list
                            // with exactly one document.
                            xdocs.Add(ep2ReceiverMessage.Data);

                            Trace.Write(new LogMessage(StartSubmEvent,
                                "Received MI Message for sender with identifier " + requestInformation.SenderIdentifier,
                                LogSeverity.Information));
                        }
                        finally
                        {
                            // The wait handle is closed on every path, including the timeout path.
                            result.AsyncWaitHandle.Close();
                        }
                    }
                }

                Trace.Write(new LogMessage(StartSubmEvent,
                    "MI for sender with identifier " + requestInformation.SenderIdentifier +
                    " completed successfully", LogSeverity.Information));
                return xdocs;
            }
            catch (Exception e)
            {
                // The log entry holds the full exception text. The bare throw then keeps the
                // original stack trace for the caller.
                Trace.Write(new LogMessage(StartSubmEvent,
                    string.Format("MI for sender with identifier {0} failed: {1}", requestInformation.SenderIdentifier, e), LogSeverity.Critical));
                throw;
            }
        }
    }
}
