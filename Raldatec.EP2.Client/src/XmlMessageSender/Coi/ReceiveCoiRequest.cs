/*
 * Input for CoiXmlMessageSender.ReceiveCoi; the file-based sender fills it once the identifiers
 * have been resolved from the configuration files.
 */
using System.Net;
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Client.XmlMessageSender.Coi
{
   /// <summary>
   /// Received to and from the CoiXmlMessageSender class.
   /// </summary>
   public class ReceiveCoiRequest
   {
      #region Constructors
      /// <summary>
      /// Callers that build this request directly get APDU_T1 by default; the file-based sender
      /// always overwrites it with its own caller's value.
      /// </summary>
      public ReceiveCoiRequest()
      {
         CommunicationType = CommunicationType.APDU_T1;
      }
      #endregion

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
      public ConfigDataObject ConfigDataObject
      {
         get;
         set;
      }
      public CommunicationType CommunicationType
      {
         get;
         set;
      }
      public string Ep2Version
      {
         get;
         set;
      }
      public string MerchantId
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
      public string TerminalId
      {
         get;
         set;
      }
      /// <summary>
      /// The file-based sender sets neither this nor ConfigDataRequestMessage, so both keep their
      /// defaults on that path.
      /// </summary>
      public DataRequestType DataRequestType
      {
         get; 
         set;
      }
      public XDocument ConfigDataRequestMessage
      {
         get;
         set;
      }
      #endregion
   }
}
