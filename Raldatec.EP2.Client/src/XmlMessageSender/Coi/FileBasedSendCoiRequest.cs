using System.Net;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Client.XmlMessageSender.Coi
{
   /// <summary>
   /// Received to and from the FileBasedCoiXmlMessageSender class.
   /// TerminalId, AcquirerKey, AcquirerEndPoint and ScComponentSecret are mandatory.
   /// All other parameters are optional (as they can/should be set within the TCD file).
   /// </summary>
   public class FileBasedSendCoiRequest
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
      public CommunicationType CommunicationType
      {
         get;
         set;
      }
      /// <summary>
      /// Flags value; including AD makes the sender also load and send the merchant's AD file.
      /// </summary>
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
      /// <summary>
      /// Keys both the TCD and AISD file lookups.
      /// </summary>
      public string TerminalId
      {
         get;
         set;
      }
      #endregion
   }
}
