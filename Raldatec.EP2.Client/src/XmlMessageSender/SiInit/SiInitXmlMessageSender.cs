/*
 * Runs the client side of a secure initialization session with an acquirer over TCP and returns
 * every message exchanged. RunInitialisation checks the request, builds a security session from
 * the acquirer public key and component secret, and connects with a timeout. It then loops:
 * LoadMessage picks the next outgoing XML for the current state, which is framed with an EP2
 * header, given a MAC unless it is cleartext, and sent. The reply's header and body are read and
 * its MAC checked, and the name of its first element chooses the next state. The loop ends when
 * the acquirer sends sessend or errntf.
 */
using Raldatec.EP2.Common;
using Raldatec.EP2.Common.Framing;
using Raldatec.EP2.Common.Interfaces;
using Raldatec.EP2.Common.Security;
using Raldatec.EP2.Common.Security.KeyManagement;
using Raldatec.EP2.Common.Security.KeyManagement.MemoryKeyStore;
using Raldatec.EP2.Common.Types;
using Raldatec.LogFramework.Client.MessageListener;
using Raldatec.LogFramework.Common;
using Raldatec.LogFramework.Common.Types;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using System.Xml.Linq;

namespace Raldatec.EP2.Client.XmlMessageSender.SiInit
{
	/// <summary>
	/// Client implementation of a secure initialization protocol.
	/// <para>For more information about secure initialization process see section 2.3.2 and 2.3.4 in "EP2 Protocol Specification v5.0.1 (2017-02-28)" or later.</para>
	/// </summary>
	public class SiInitXmlMessageSender : XmlMessageSenderBase, ISiInitXmlMessageSender
	{
#pragma warning disable IDE1006

		/// <summary>
		/// Event id for the start, success and failure entries of a whole run, while
		/// InitSessionEvent tags the connection and per-message entries.
		/// </summary>
		private const string StartInitializationEvent = "Raldatec.EP2.Client.XmlMessageSender.SiInit.SiInitXmlMessageSender.StartInitialisation";
		private const string InitSessionEvent = "Raldatec.EP2.Client.XmlMessageSender.SiInit.SiInitXmlMessageSender.InitSession";

#pragma warning restore IDE1006

		private static XNamespace ep2Namespace = Constants.ep2Namespace;

		/// <summary>
		/// Gets or sets the duration TCP connection will be waiting until it is connected.
		/// </summary>
		public TimeSpan ConnectionTimeout { get; set; }

		/// <summary>
		/// Gets or sets the timeout for reading messages over the initialized connection. Set this to 
		/// the same as the WAIT-TO setting in the service center.
		/// </summary>
		public TimeSpan ReadTimeout { get; set; }

		/// <summary>
		/// Default constructor.
		/// </summary>
		public SiInitXmlMessageSender()
		{
			// Default connect timeout of 20 seconds, used by the wait on BeginConnect in
			// RunInitialisation.
			ConnectionTimeout = TimeSpan.FromSeconds(20);
			// Timeout.Infinite is -1, so the default is a TimeSpan of -1 ms. RunInitialisation
			// casts its TotalMilliseconds to -1, which the network stream takes as no read
			// timeout.
			ReadTimeout = TimeSpan.FromMilliseconds(Timeout.Infinite);
		}

		/// <summary>
		/// Initialize the secure initialization process requesting the acquirer for all its XML configuration data.
		/// <para>For more information about secure initialization process see section 2.3.2 and 2.3.4 in "EP2 Protocol Specification v5.0.1 (2017-02-28)" or later.</para>
		/// </summary>
		/// <param name="request">Initializes request arguments for acquirer connection.</param>
		/// <param name="ignoreSecurity">If you want to bypass security all together because the component certificate has already been created and distributed in another way, make this parameter true.</param>
		/// <param name="terminalErrorNotification">Gets or sets if an error handling is needed to be sent to the service center instead of a response after the session end message.</param>
		/// <returns>List of received XML configuration data.</returns>
		public List<XDocument> RunInitialisation(SiInitRequest request, bool ignoreSecurity = false, bool terminalErrorNotification = false)
		{
			// Every failure, including the argument checks below, is logged as critical with the
			// full exception and rethrown unchanged.
			try
			{
				Trace.Write(new LogMessage(StartInitializationEvent, "Starting INIT for Terminal " + request.TerminalId, LogSeverity.Information));

				if (string.IsNullOrEmpty(request.TerminalId))
					throw new ArgumentException("terminalId");

				if (string.IsNullOrEmpty(request.AcquirerId))
					throw new ArgumentException("acquirerId");

				if (string.IsNullOrEmpty(request.Ep2SpecVersion))
					throw new ArgumentException("ep2SpecVersion");

				// Throws FormatException for a non-numeric version such as "5.0", so the TryParse
				// inside the loop always succeeds.
				var ep2SpecVersion = int.Parse(request.Ep2SpecVersion);

				var response = new List<XDocument>();

				// A key store holding only the acquirer public key, under an identifier of type
				// AcquirerX509 derived from that key. It is passed as both stores to
				// Ep2Cryptography.
				var externalKeyStore = new MemoryKeyStore();
				var acquirerKey = Ep2Key.Parse(request.AcquirerPublicKey, request.AcquirerPublicKeyFormat);
				var acquirerKeyId = new Ep2KeyIdentifier(Ep2KeyType.AcquirerX509, acquirerKey);
				externalKeyStore.AddKey(acquirerKeyId, acquirerKey);

				// The session supplies the key cryptogram put into every header, the outgoing MACs
				// and the incoming MAC checks. It is disposed when the exchange finishes or fails.
				using (var securitySession = new Ep2ClientSecuritySessionFactory(new RNGCryptoServiceProvider(), new Ep2Cryptography(externalKeyStore, externalKeyStore))
					.StartClientSession(ep2SpecVersion, acquirerKeyId, request.ComponentSecret, request.TerminalId))
				{
					using (var client = new TcpClient())
					{
						Trace.Write(new LogMessage(InitSessionEvent, string.Format("Connecting to acquirer endpoint {0}.", request.AcquirerEndPoint), LogSeverity.Information));

						// BeginConnect plus a bounded wait gives the connect a timeout. When the
						// wait expires, the client is closed and TimeoutException is thrown.
						var result = client.BeginConnect(request.AcquirerEndPoint.Host, request.AcquirerEndPoint.Port, null, null);

						try
						{
							bool isConnected = result.AsyncWaitHandle.WaitOne(ConnectionTimeout);

							if (!isConnected)
							{
								client.Close();
								throw new TimeoutException();
							}

							client.EndConnect(result);

							Trace.Write(new LogMessage(InitSessionEvent, string.Format("Connected to acquirer endpoint {0}.", request.AcquirerEndPoint), LogSeverity.Information));

							/* The timeout of fetching messages in milliseconds. */
							client.GetStream().ReadTimeout = (int)this.ReadTimeout.TotalMilliseconds;

							// The first message is always sessstart with msgnum 1. Its encoding is
							// static encryption with a security profile unless ignoreSecurity
							// replaces it.
							var state = SiInitState.SessionStart;
							var messageNum = 1;
							var encodingInfo = Ep2EncodingInformation.StaticEncrypted | Ep2EncodingInformation.SecurityProfile;

							var sessionOpen = true;
							while (sessionOpen)
							{
								var requestMessage = LoadMessage(state, request, messageNum);
								// The result interleaves sent and received messages: sessstart,
								// reply 1, next request, reply 2, and so on. A custom message from
								// the request is sent and added unchanged each time, so its msgnum
								// does not follow messageNum.
								response.Add(requestMessage);
								var requestXmlMessage = new Ep2XmlMessage(requestMessage, request.Ep2SpecVersion);

								// Spec versions of 630 and above select VersionAfterFix: "700"
								// gives VersionAfterFix and "520" gives VersionBeforeFix.
								Ep2HeaderVersion version = Ep2HeaderVersion.VersionBeforeFix;
								if (int.TryParse(request.Ep2SpecVersion, out int epSpec))
								{
									version = (epSpec >= 630) ? Ep2HeaderVersion.VersionAfterFix : Ep2HeaderVersion.VersionBeforeFix;
								}

								IEp2Header requestEp2Header = null;
								// With ignoreSecurity every message goes out as cleartext without
								// a MAC, overriding the Mac value set at the end of the previous
								// pass.
								if (ignoreSecurity)
								{
									encodingInfo = Ep2EncodingInformation.Cleartext;
								}
								// Identifiers are left-padded with zeros: terminal "1234" becomes
								// "00001234" and acquirer "42" becomes "00000000042". Longer
								// values are not cut.
								requestEp2Header = new Ep2Header(version)
								{
									VersionNumber = Conversion.HexStringToByteArray(request.Ep2SpecVersion),
									EncodingInformation = encodingInfo,
									SenderIdentifierType = Ep2SenderIdentifierType.TermByProsIdentifier,
									SenderIdentifier = request.TerminalId.PadLeft(8, '0'),
									PublicKeyOwnerIdentifierType = Ep2KeyOwnerIdentifierType.AcqByProsIdentifier,
									PublicKeyOwnerIdentifier = request.AcquirerId.ToString().PadLeft(11, '0'),
									PublicKeyIndex = acquirerKey.PublicKeyIndex,
									SessionKeyCryptogram = securitySession.SessionKeyCryptogram
								};

								// Total frame length is header plus XML body: a 40-byte header
								// with a 300-byte body gives 340. For the reply, the header length
								// is subtracted the same way to get the number of body bytes to
								// read.
								requestEp2Header.Length = requestEp2Header.HeaderLength + requestXmlMessage.Length;
								// Only non-cleartext messages get a MAC, which the security
								// session computes over the hash of the XML body.
								if (encodingInfo != Ep2EncodingInformation.Cleartext)
								{
									requestEp2Header.MAC = securitySession.Outgoing(requestXmlMessage.ComputeHash());
								}

								// Later messages use Mac encoding unless cleartext overrides it,
								// so the static encryption profile is used at most once.
								encodingInfo = Ep2EncodingInformation.Mac;

								var logMessage = new LogMessage(InitSessionEvent, string.Concat("Sending INIT Message for Terminal ", request.TerminalId, "..."), LogSeverity.Information);
								logMessage.AddXml(requestMessage.ToXmlDocument());
								Trace.Write(logMessage);

								requestEp2Header.Send(client.GetStream());
								requestXmlMessage.Send(client.GetStream());

								Trace.Write(new LogMessage(InitSessionEvent, "Waiting for INIT response...", LogSeverity.Information));

								var responseXmlMessage = new Ep2XmlMessage();
								responseXmlMessage.Ep2Version = requestXmlMessage.Ep2Version;

								var responseEp2Header = ParseEp2Header(client.GetStream());

								var len = responseEp2Header.Length - responseEp2Header.HeaderLength;
								responseXmlMessage.Parse(client.GetStream(), len);

								// The reply MAC is checked on every pass, including when
								// ignoreSecurity is set. A mismatch throws Ep2ErrorException with
								// code 110 and ends the run.
								if (!securitySession.VerifyIncoming(responseEp2Header.MAC, responseXmlMessage.ComputeHash()))
								{
									throw new Ep2ErrorException(ErrorCode._110, "MAC validation failed in incoming message.");
								}

								response.Add(responseXmlMessage.Data);

								var logMessage2 = new LogMessage(InitSessionEvent, "Received SI INIT Message for Terminal " + request.TerminalId, LogSeverity.Information);
								logMessage2.AddXml(responseXmlMessage.Data.ToXmlDocument().AppliedSecurityRules());
								Trace.Write(logMessage2);

								// Dispatches on the local name of the first child of the reply's
								// root element, such as sessend. First throws if there is no such
								// element. A name not listed leaves the state unchanged, so the
								// same kind of message is sent again with the next msgnum.
								switch (responseXmlMessage.Data.Elements().First().Elements().First().Name.LocalName)
								{
									case "cfgdatantf":
										state = SiInitState.DataAck;
										break;
									case "remcfgdatantf":
										state = SiInitState.RemoveAck;
										break;
									case "actcfgdatantf":
										state = SiInitState.ActivateAck;
										break;
									// A configuration data request is answered with an errntf
									// carrying ErrCode 1, which LoadMessage builds.
									case "cfgdatareq":
										state = SiInitState.DataRequest;
										break;
									case "sessend":
										state = SiInitState.SessionEnd;
										sessionOpen = false;
										break;
									// An errntf from the acquirer also ends the loop normally, so
									// the method logs success and returns the list instead of
									// throwing.
									case "errntf":
										state = SiInitState.Error;
										sessionOpen = false;
										break;
								}

								// Applies once, after the first reply: the next message becomes a
								// cleartext errntf with ErrCode 9999. If that reply already closed
								// the session, the loop still ends and nothing more is sent.
								if (terminalErrorNotification && state != SiInitState.Error)
								{
									encodingInfo = Ep2EncodingInformation.Cleartext;
									state = SiInitState.Error;
									terminalErrorNotification = false;
								}

								// Counts passes through the loop, so default messages carry msgnum
								// 1, 2, 3 in the order they are sent.
								messageNum++;
							}
						}
						finally
						{
							// Releases the wait handle from BeginConnect on every exit path,
							// including the timeout.
							result.AsyncWaitHandle.Close();
						}
					}
				}

				Trace.Write(new LogMessage(StartInitializationEvent, "INIT for Terminal " + request.TerminalId + " completed successfully", LogSeverity.Information));

				return response;
			}
			catch (Exception ex)
			{
				Trace.Write(new LogMessage(StartInitializationEvent, $"INIT for Terminal {request.TerminalId} failed: {ex}", LogSeverity.Critical));
				throw;
			}
		}

		/// <summary>
		/// Builds the outgoing XML for a state. The session start and acknowledgement cases use the
		/// matching custom message from the request when it is set, and otherwise a default with
		/// msgnum, AcqID and TrmID. The two errntf cases are always built here.
		/// </summary>
		private XDocument LoadMessage(SiInitState state, SiInitRequest request, int messageNum)
		{
			XDocument xDocument = null;
			switch (state)
			{
				case SiInitState.SessionStart:
					var sessionStart = request.SessionStartMessage;
					// The default session start also sends ConfDlMode as a number, which is 0 when
					// it was not set.
					if (sessionStart == null)
					{
						sessionStart = new XDocument(new XDeclaration("1.0", "UTF-8", null),
							new XElement(ep2Namespace + "message",
							new XAttribute(XNamespace.Xmlns + "ep2", ep2Namespace.NamespaceName),
							new XAttribute("specversion", request.Ep2SpecVersion),
							new XElement(ep2Namespace + "sessstart",
							new XAttribute("msgnum", messageNum.ToString()),
							new XElement(ep2Namespace + "AcqID", request.AcquirerId),
							new XElement(ep2Namespace + "TrmID", request.TerminalId),
							new XElement(ep2Namespace + "ConfDlMode", request.ConfDlMode.ToString()))));
					}
					xDocument = sessionStart;
					break;
				case SiInitState.DataAck:
					var cfgdataack = request.ConfigDataAcknowledgeMessage;
					if (cfgdataack == null)
					{
						cfgdataack = new XDocument(new XDeclaration("1.0", "UTF-8", null),
							new XElement(ep2Namespace + "message",
							new XAttribute(XNamespace.Xmlns + "ep2", ep2Namespace.NamespaceName),
							new XAttribute("specversion", request.Ep2SpecVersion),
							new XElement(ep2Namespace + "cfgdataack",
							new XAttribute("msgnum", messageNum.ToString()),
							new XElement(ep2Namespace + "AcqID", request.AcquirerId),
							new XElement(ep2Namespace + "TrmID", request.TerminalId))));
					}

					xDocument = cfgdataack;
					break;
				case SiInitState.RemoveAck:
					var remcfgdataack = request.RemoveConfigDataAcknowledgeMessage;
					if (remcfgdataack == null)
					{
						remcfgdataack = new XDocument(new XDeclaration("1.0", "UTF-8", null),
							new XElement(ep2Namespace + "message",
							new XAttribute(XNamespace.Xmlns + "ep2", ep2Namespace.NamespaceName),
							new XAttribute("specversion", request.Ep2SpecVersion),
							new XElement(ep2Namespace + "remcfgdataack",
							new XAttribute("msgnum", messageNum.ToString()),
							new XElement(ep2Namespace + "AcqID", request.AcquirerId),
							new XElement(ep2Namespace + "TrmID", request.TerminalId))));
					}
					xDocument = remcfgdataack;
					break;
				case SiInitState.ActivateAck:
					var actcfgdataack = request.ActivateConfigDataAcknowledgeMessage;
					if (actcfgdataack == null)
					{
						actcfgdataack = new XDocument(new XDeclaration("1.0", "UTF-8", null),
							new XElement(ep2Namespace + "message",
							new XAttribute(XNamespace.Xmlns + "ep2", ep2Namespace.NamespaceName),
							new XAttribute("specversion", request.Ep2SpecVersion),
							new XElement(ep2Namespace + "actcfgdataack",
							new XAttribute("msgnum", messageNum.ToString()),
							new XElement(ep2Namespace + "AcqID", request.AcquirerId),
							new XElement(ep2Namespace + "TrmID", request.TerminalId))));
					}
					xDocument = actcfgdataack;
					break;
				case SiInitState.DataRequest:
					xDocument = new XDocument(new XDeclaration("1.0", "UTF-8", null),
					new XElement(ep2Namespace + "message",
						new XAttribute(XNamespace.Xmlns + "ep2", ep2Namespace.NamespaceName),
						new XAttribute("specversion", request.Ep2SpecVersion),
						new XElement(ep2Namespace + "errntf",
						new XAttribute("msgnum", messageNum.ToString()),
						new XElement(ep2Namespace + "ErrCode", "1"))));
					break;
				// The terminal error notification has no msgnum attribute and carries ErrCode 9999
				// with AcqID and TrmID.
				case SiInitState.Error:
					xDocument = new XDocument(new XDeclaration("1.0", "UTF-8", null),
					new XElement(ep2Namespace + "message",
						new XAttribute(XNamespace.Xmlns + "ep2", ep2Namespace.NamespaceName),
						new XAttribute("specversion", request.Ep2SpecVersion),
						new XElement(ep2Namespace + "errntf",
						new XElement(ep2Namespace + "AcqID", request.AcquirerId),
						new XElement(ep2Namespace + "TrmID", request.TerminalId),
						new XElement(ep2Namespace + "ErrCode", "9999"))));
					break;
				// SessionEnd never gets here, because the loop stops as soon as the state becomes
				// SessionEnd.
				default:
					throw new ArgumentOutOfRangeException(nameof(state));
			}
			return xDocument;
		}
	}
}
