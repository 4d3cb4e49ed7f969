using Raldatec.EP2.Common.Types;
using System.Net;
using System.Xml.Linq;

namespace Raldatec.EP2.Client.XmlMessageSender.SiConfig
{
	/// <summary>
	/// Initializes request parameters for the secure configuration message.
	/// </summary>
	public class SiConfigRequest
	{
		/// <summary>
		/// Gets or sets a endpoint for the connection.
		/// </summary>
		public DnsEndPoint ServiceCenterEndPoint { get; set; }

		/// <summary>
		/// Gets or sets a service center id.
		/// </summary>
		public long ServiceCenterId { get; set; }

		/// <summary>
		/// Gets or sets the service center public key used in the connection.
		/// </summary>
		public byte[] ServiceCenterPublicKey { get; set; }

		/// <summary>
		/// Gets or sets the format of the key.
		/// </summary>
		public PublicKeyFormat ServiceCenterPublicKeyFormat { get; set; }

		/// <summary>
		/// Gets or sets the component secret to be used in the connection.
		/// </summary>
		public byte[] ComponentSecret { get; set; }

		/// <summary>
		/// Gets or sets the EP2 Spec Version to be used in the connection.
		/// </summary>
		public string Ep2SpecVersion { get; set; }

		/// <summary>
		/// Gets or sets a terminal id to be associated with the configuration data object.
		/// </summary>
		public string TerminalId { get; set; }

		/// <summary>
		/// Required by some service centers.
		/// </summary>
		public int ConfDlMode { get; set; }

		/// <summary>
		/// Supply a custom XML message to be sent during as a starting request.
		/// </summary>
		public XDocument SessionStartMessage { get; set; }

		/// <summary>
		/// Supply a custom XML message to be sent a acknowledge response after configuration data request.
		/// </summary>
		public XDocument ConfigDataAcknowledgeMessage { get; set; }

		/// <summary>
		/// Supply a custom XML message to be sent a acknowledge response after a remove configuration data request.
		/// </summary>
		public XDocument RemoveConfigDataAcknowledgeMessage { get; set; }

		/// <summary>
		/// Supply a custom XML message to be sent a acknowledge response after a activate configuration data request.
		/// </summary>
		public XDocument ActivateConfigDataAcknowledgeMessage { get; set; }

		/// <summary>
		/// Supply a custom XML message to be sent a acknowledge response after a reset terminal configuration data request.
		/// </summary>
		public XDocument ResetTerminalAcknowledgeMessage { get; set; }

		/// <summary>
		/// Identifies the data provider for configuration data object requests.
		/// </summary>
		public ISiConfigDataProvider SiConfigDataProvider { get; set; }
	}
}
