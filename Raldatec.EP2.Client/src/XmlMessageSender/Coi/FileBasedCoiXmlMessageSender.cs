/*
 * Runs configuration exchanges with an acquirer for a terminal whose configuration data is kept in
 * XML files. Each public method loads the terminal's TCD and AISD, settles the merchant, SC and
 * acquirer identifiers, and hands a filled request to a new CoiXmlMessageSender. A non-empty value
 * in the files wins over the value passed in the request. SendCOI also patches the TCD, and the AD
 * when requested, in memory before forwarding them; ReceiveCOI writes the received message back
 * only when the AISD alone was requested.
 */
using System;
using System.Diagnostics;
using System.Xml;
using Raldatec.EP2.Common;
using Raldatec.EP2.Common.FileBasedDataSource;
using Raldatec.EP2.Common.Types;
using Raldatec.LogFramework.Client;
using Raldatec.LogFramework.Client.MessageListener;
using Raldatec.LogFramework.Common;
using Raldatec.LogFramework.Common.Types;

namespace Raldatec.EP2.Client.XmlMessageSender.Coi
{
   /// <summary>
   /// Sends and receives ConfigDataNotificationMessages ('COI') to and from an acquirer.
   /// </summary>
   public class FileBasedCoiXmlMessageSender
   {
      #region Fields
      /// <summary>
      /// The file store from which both methods read TCD, AISD and AD documents by EP2 version,
      /// object kind and terminal or merchant id; ReceiveCOI also writes the AISD back to it.
      /// </summary>
      private readonly XmlFileDataSource fileStore;
      /// <summary>
      /// Event name attached to the debug traces written when a file value overrides a passed
      /// identifier.
      /// </summary>
      private const string alfSendCoiEvent = "Raldatec.EP2.COI.FileBasedCoiXmlMessageSender.SendCoi";
      #endregion

      #region Public Properties
      /// <summary>
      /// Copied onto each sender made by CreateCoiXmlMessageSender, so a change affects only later
      /// calls.
      /// </summary>
      public TimeSpan ConnectionTimeout
      {
         get;
         set;
      }
      public TimeSpan ReadTimeout
      {
         get;
         set;
      }
      #endregion

      #region Constructors
      public FileBasedCoiXmlMessageSender(string baseDir, string defaultEp2SpecVersion)
      {
         fileStore = new XmlFileDataSource(baseDir, defaultEp2SpecVersion, new XmlMessageSenderLogger());
      }
      #endregion

      #region Public Methods
      /// <summary>
      /// Checks the mandatory input, resolves the identifiers, fills empty identifier elements of
      /// the TCD, overwrites its CommType, optionally loads and patches the AD, then sends and
      /// returns the sender's result. For example, with request MerchantId "M1" and an empty TCD
      /// MctID, the TCD's MctID becomes "M1" and the AD is loaded under "M1".
      /// </summary>
      public string SendCOI(FileBasedSendCoiRequest request)
      {
         //Check mandatory parameters
         if (string.IsNullOrEmpty(request.TerminalId))
         {
            // Only these four values are required up front; the rest may come from the files.
            // SCComponentSecret is checked only for null, so an empty array passes.
            throw new ArgumentException("terminalId");
         }
         if (request.AcquirerPublicKey == null || request.AcquirerPublicKey.Length == 0)
         {
            throw new ArgumentException("acquirerCoiPublicKey");
         }
         if (request.SCComponentSecret == null)
         {
            throw new ArgumentException("scComponentSecret");
         }
         if (request.AcquirerEndPoint == null)
         {
            throw new ArgumentException("acquirerEndpoint");
         }

         //Fetch TCD
         XmlDocument tcd = fileStore.Get(request.Ep2Version, ConfigDataObject.TCD, request.TerminalId);

         //Prepare NameSpaceManager (makes it easier to query certain XPath expressions in the XML stream)
         var nsMgr = new XmlNamespaceManager(tcd.NameTable);
         // Every XPath query below uses the ep2 prefix, so it must be bound here; without the
         // binding, SelectSingleNode would fail on the unknown prefix.
         nsMgr.AddNamespace("ep2", Constants.ep2Namespace.NamespaceName);

         //Get MerchantId
         string merchantId = GetMerchantId(request.MerchantId, tcd, nsMgr);

         //Get ScId (from TCD file if availabe; if not from request object)
         string scId = GetScId(request.SCId, tcd, nsMgr);

         //Fetch AISD
         XmlDocument aisd = fileStore.Get(request.Ep2Version, ConfigDataObject.AISD, request.TerminalId);

         //Get AcquirerId
         string acquirerId = GetAcquirerId(request.AcquirerId, aisd, nsMgr);

         //Double check we have set all important stuff
         if (string.IsNullOrEmpty(merchantId))
         {
            // Reached when both the request and the file left the value empty, so nothing is sent
            // without all three identifiers.
            throw new ApplicationException("No MerchantId passed or set in TCD.");
         }
         if (string.IsNullOrEmpty(acquirerId))
         {
            throw new ApplicationException("No AcquirerId passed or set in AISD.");
         }
         if (string.IsNullOrEmpty(scId))
         {
            throw new ApplicationException("No SCId passed or set in TCD.");
         }

         //Prepare TerminalId,MerchantId,SCId in TCD
         SetWhenNullOrEmtpy(ref tcd, nsMgr, "//ep2:TrmID", request.TerminalId);
         // Only empty elements receive the resolved values, and a missing element is skipped.
         // Because merchantId and scId already prefer the TCD, these calls change only elements
         // that were empty.
         SetWhenNullOrEmtpy(ref tcd, nsMgr, "//ep2:MctID", merchantId);
         SetWhenNullOrEmtpy(ref tcd, nsMgr, "//ep2:SCID", scId);

         //Prepare CommType in TCD
         Set(ref tcd, nsMgr, "//ep2:CommType", request.CommunicationType.ToString("D")); // Set CommType as provided by the request withing the TCD. ErrorNotifications may require different settings. 

         //If flags says so fetch AD as well
         XmlDocument ad = null;
         // ConfigDataObject is tested as a flag set, so the AD is fetched whenever its flag is
         // present, whatever else is requested. Unlike TCD and AISD, the AD is keyed by merchant
         // id.
         if (request.ConfigDataObject.HasFlag(ConfigDataObject.AD))
         {
            //Fetch AD
            ad = fileStore.Get(request.Ep2Version, ConfigDataObject.AD, merchantId);

            //Prepare MerchantId in AD
            var node = ad.SelectSingleNode("//ep2:MctID", nsMgr);
            // Expects the AD to contain an MctID element; if it is missing, node is null and
            // reading InnerText throws.
            if (string.IsNullOrEmpty(node.InnerText))
            {
               node.InnerText = merchantId;
            }

            //Assign terminal to merchant
            fileStore.AssignTerminalToMerchant(request.TerminalId, merchantId, request.Ep2Version);
         }

         //Get TCD and AD nodes
         XmlNode tcdNode = tcd.SelectSingleNode("//ep2:tcd", nsMgr);
         // adNode stays null when the AD flag is off, which leaves ADNode null in the forwarded
         // request. MerchantId is not set on that request; the merchant id travels only inside the
         // TCD and AD nodes.
         XmlElement adNode = ad != null ? ad.DocumentElement : null;

         //Forward everything to the generic COI message sender
         var coiRequest = new SendCoiRequest
                          {
                             AcquirerEndPoint = request.AcquirerEndPoint,
                             AcquirerId = acquirerId,
                             AcquirerPublicKey = request.AcquirerPublicKey,
                             AcquirerPublicKeyFormat = request.AcquirerPublicKeyFormat,
                             ADNode = adNode == null ? null : adNode.ToXElement(),
                             ConfigDataObject = request.ConfigDataObject,
                             DataProcessingCommand = request.DataProcessingCommand,
                             Ep2Version = request.Ep2Version,
                             SCComponentSecret = request.SCComponentSecret,
                             SCId = scId,
                             TCDNode = tcdNode == null ? null : tcdNode.ToXElement(),
                             TerminalId = request.TerminalId,
                         };

         //Send ConfigDataNotification
         var sender = CreateCoiXmlMessageSender();
         // The sender is created per call, so it picks up the current timeouts; its result string
         // is returned unchanged.
         return sender.SendCoi(coiRequest);
      }

      /// <summary>
      /// Repeats SendCOI's checks and identifier resolution, but only reads the TCD and never
      /// patches it. It builds a ReceiveCoiRequest, lets CoiXmlMessageSender fetch the acquirer's
      /// message and returns it as a string.
      /// </summary>
      public string ReceiveCOI(FileBasedReceiveCoiRequest request)
      {
         // The correlation scope spans the whole call and is disposed on return or on exception;
         // it opens before the checks, so it also receives a null or empty TerminalId.
         using (new Correlation("Ep2TerminalId", request.TerminalId))
         {
            #region Parameter checks
            //Check mandatory parameters
            if (string.IsNullOrEmpty(request.TerminalId))
            {
               throw new ArgumentException("terminalId");
            }
            if (request.AcquirerPublicKey == null || request.AcquirerPublicKey.Length == 0)
            {
               throw new ArgumentException("acquirerPublicKey");
            }
            if (request.SCComponentSecret == null)
            {
               throw new ArgumentException("scComponentSecret");
            }
            if (request.AcquirerEndPoint == null)
            {
               throw new ArgumentException("acquirerEndpoint");
            }
            #endregion

            //Fetch TCD file
            XmlDocument tcd = fileStore.Get(request.Ep2Version, ConfigDataObject.TCD, request.TerminalId);

            // Prepare NameSpaceManager (makes it easier to query certain XPath expressions in the XML stream)
            var nsMgr = new XmlNamespaceManager(tcd.NameTable);
            nsMgr.AddNamespace("ep2", Constants.ep2Namespace.NamespaceName);

            //Get ScId (from TCD file if availabe; if not from request object)
            string scId = GetScId(request.SCId, tcd, nsMgr);

            //Get MerchantId
            string merchantId = GetMerchantId(request.MerchantId, tcd, nsMgr);

            //Fetch AISD
            XmlDocument aisd = fileStore.Get(request.Ep2Version, ConfigDataObject.AISD, request.TerminalId);

            //Get AcquirerId
            string acquirerId = GetAcquirerId(request.AcquirerId, aisd, nsMgr);

            //Double check we have set all important stuff
            if (string.IsNullOrEmpty(merchantId))
            {
               throw new ApplicationException("No MerchantId passed or set in TCD.");
            }
            if (string.IsNullOrEmpty(acquirerId))
            {
               throw new ApplicationException("No AcquirerId passed or set in AISD.");
            }
            if (string.IsNullOrEmpty(scId))
            {
               throw new ApplicationException("No SCId passed or set in TCD.");
            }

            //Forward everything to generic COI message sender
            var sender = CreateCoiXmlMessageSender();

            // The caller's CommunicationType replaces the APDU_T1 default from the
            // ReceiveCoiRequest constructor; DataRequestType and ConfigDataRequestMessage stay
            // unset.
            var coiRequest = new ReceiveCoiRequest
                             {
                                AcquirerEndPoint = request.AcquirerEndPoint,
                                AcquirerId = acquirerId,
                                AcquirerPublicKey = request.AcquirerPublicKey,
                                AcquirerPublicKeyFormat = request.AcquirerPublicKeyFormat,
                                CommunicationType = request.CommunicationType,
                                ConfigDataObject = request.ConfigDataObject,
                                Ep2Version = request.Ep2Version,
                                MerchantId = merchantId,
                                SCComponentSecret = request.SCComponentSecret,
                                SCId = scId,
                                TerminalId = request.TerminalId,
                             };

            //Receive ConfigDataNotification message from acquirer
            string fullMsg = sender.ReceiveCoi(coiRequest);

            //Save new config only if we only fetched AISD
            if (request.ConfigDataObject == ConfigDataObject.AISD)
            {
               // Equality rather than HasFlag is tested, so a request combining AISD with other
               // flags saves nothing. The received string must parse as XML, otherwise LoadXml
               // throws before anything is written.
               var cd = new XmlDocument();
               cd.LoadXml(fullMsg);
               fileStore.Put(request.Ep2Version, ConfigDataObject.AISD, request.TerminalId, cd, nsMgr);
            }

            return fullMsg;
         }
      }
      #endregion

      #region Private Methods
      /// <summary>
      /// Builds a fresh sender carrying this instance's ConnectionTimeout and ReadTimeout.
      /// </summary>
      private CoiXmlMessageSender CreateCoiXmlMessageSender()
      {
         var sender = new CoiXmlMessageSender();

         if (ConnectionTimeout != null)
         {
            sender.ConnectionTimeout = ConnectionTimeout;
         }
         if (ReadTimeout != null)
         {
            sender.ReadTimeout = ReadTimeout;
         }

         return sender;
      }

      /// <summary>
      /// Returns the TCD's MctID when it is non-empty, otherwise the passed value. For example,
      /// passed "M1" with TCD "M2" gives "M2" plus a debug trace; passed "M1" with an empty TCD
      /// gives "M1"; if both are empty, the caller rejects the result. The TCD must contain an
      /// MctID element, otherwise reading InnerText throws.
      /// </summary>
      private string GetMerchantId(string merchantId, XmlDocument tcd, XmlNamespaceManager nsMgr)
      {
         var merchantIdFromTcd = tcd.SelectSingleNode("//ep2:MctID", nsMgr).InnerText;
         if (!string.IsNullOrEmpty(merchantIdFromTcd))
         {
            string message = $"Ignoring passed Ep2 MerchantId: '{merchantId}'. Using Ep2 MerchantId from TCD file: '{merchantIdFromTcd}'...";
            Trace.Write(new LogMessage(alfSendCoiEvent, message, LogSeverity.Debug));
            merchantId = merchantIdFromTcd;
         }

         return merchantId;
      }

      /// <summary>
      /// Same precedence as GetMerchantId, applied to the TCD's SCID element.
      /// </summary>
      private string GetScId(string scId, XmlDocument tcd, XmlNamespaceManager nsMgr)
      {
         var scIdFromTcd = tcd.SelectSingleNode("//ep2:SCID", nsMgr).InnerText;
         if (!string.IsNullOrEmpty(scIdFromTcd))
         {
            string message = $"Ignoring passed Ep2 SCId: '{scId}'. Using Ep2 SCId from TCD file: '{scIdFromTcd}'...";
            Trace.Write(new LogMessage(alfSendCoiEvent, message, LogSeverity.Debug));
            scId = scIdFromTcd;
         }

         return scId;
      }

      /// <summary>
      /// Same precedence, but the source is the AISD's AcqID element.
      /// </summary>
      private string GetAcquirerId(string acquirerId, XmlDocument aisd, XmlNamespaceManager nsMgr)
      {
         var acquirerIdFromAisd = aisd.SelectSingleNode("//ep2:AcqID", nsMgr).InnerText;
         if (!string.IsNullOrEmpty(acquirerIdFromAisd))
         {
            string message = $"Ignoring passed Ep2 AcquirerId: '{acquirerId}'. Using Ep2 AcquirerId from AISD file: '{acquirerIdFromAisd}'...";
            Trace.Write(new LogMessage(alfSendCoiEvent, message, LogSeverity.Debug));
            acquirerId = acquirerIdFromAisd;
         }

         return acquirerId;
      }

      /// <summary>
      /// Writes the value into the first matching node only when that node's text is empty;
      /// existing text is kept, and a missing node is ignored without error.
      /// </summary>
      private void SetWhenNullOrEmtpy(ref XmlDocument xml, XmlNamespaceManager nsMgr, string nodeName, string value)
      {
         var node = xml.SelectSingleNode(nodeName, nsMgr);
         if (node == null)
         {
            return;
         }

         if (string.IsNullOrEmpty(node.InnerText))
         {
            node.InnerText = value;
         }
      }

      /// <summary>
      /// Overwrites the first matching node's text unconditionally and skips a missing node.
      /// SendCOI uses it for CommType, where the "D" format writes the enum's integer value.
      /// </summary>
      private void Set(ref XmlDocument xml, XmlNamespaceManager nsMgr, string nodeName, string value)
      {
         var node = xml.SelectSingleNode(nodeName, nsMgr);
         if (node == null)
         {
            return;
         }
         node.InnerText = value;
      }
      #endregion
   }
}
