/*
 * Input for CoiXmlMessageSender.SendCoi, carrying the configuration documents as XElement nodes
 * together with the acquirer and SC identity needed to send them.
 */
using System.Net;
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Client.XmlMessageSender.Coi
{
   /// <summary>
   /// Received to and from the CoiXmlMessageSender class.
   /// </summary>
   public class SendCoiRequest
   {
      #region Public Properties
      public DnsEndPoint AcquirerEndPoint
      {
         get;
         set;
      }
      public string AcquirerId
      {
         get;
         set;
      }
      public byte[] AcquirerPublicKey
      {
         get;
         set;
      }
      public PublicKeyFormat AcquirerPublicKeyFormat
      {
         get;
         set;
      }
      /// <summary>
      /// Null when ConfigDataObject lacks the AD flag, because the file-based sender then loads no
      /// AD.
      /// </summary>
      public XElement ADNode
      {
         get;
         set;
      }
      public ConfigDataObject ConfigDataObject
      {
         get;
         set;
      }
      public DataProcessingCommand DataProcessingCommand
      {
         get;
         set;
      }
      public string Ep2Version
      {
         get;
         set;
      }
      public byte[] SCComponentSecret
      {
         get;
         set;
      }
      public string SCId
      {
         get;
         set;
      }
      /// <summary>
      /// From the file-based sender, this holds the TCD with identifiers and CommType already
      /// patched in memory.
      /// </summary>
      public XElement TCDNode
      {
         get;
         set;
      }
      public string TerminalId
      {
         get;
         set;
      }
      /// <summary>
      /// The file-based sender sets neither this nor ConfigDataNotificationMessage; on that path
      /// the merchant id travels only inside the TCD and AD nodes.
      /// </summary>
      public string MerchantId
      {
         get;
         set;
      }
      public XDocument ConfigDataNotificationMessage
      {
         get;
         set;
      }
      #endregion
   }
}
