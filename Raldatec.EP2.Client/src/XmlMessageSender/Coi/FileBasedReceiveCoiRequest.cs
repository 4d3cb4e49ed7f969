/*
 * Input for FileBasedCoiXmlMessageSender.ReceiveCOI. TerminalId, AcquirerPublicKey,
 * SCComponentSecret and AcquirerEndPoint are required; the identifiers may be left empty when the
 * files supply them.
 */
using System.Net;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Client.XmlMessageSender.Coi
{
   /// <summary>
   /// Received to and sent from the FileBasedCoiXmlMessageSender class.
   /// </summary>
   public class FileBasedReceiveCoiRequest
   {
      #region Public Properties
      public DnsEndPoint AcquirerEndPoint
      {
         get;
         set;
      }
      /// <summary>
      /// Replaced by a non-empty AcqID from the terminal's AISD file.
      /// </summary>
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
      public ConfigDataObject ConfigDataObject
      {
         get;
         set;
      }
      public string Ep2Version
      {
         get;
         set;
      }
      /// <summary>
      /// Replaced by a non-empty MctID from the TCD file; SCId is likewise replaced by the TCD's
      /// SCID.
      /// </summary>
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
      #endregion
   }
}
