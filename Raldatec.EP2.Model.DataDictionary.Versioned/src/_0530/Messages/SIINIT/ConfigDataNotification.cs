namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SIINIT
{
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
	using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;
	using System.ComponentModel.DataAnnotations;
	using System.Xml;

	/// <summary>
	/// Element "cfgdatantf". Only AcqID and TrmID are mandatory. Each of the six configuration
	/// blocks is optional, and a block is validated only when it is present, so a notification that
	/// carries none of them still passes. Those containers have no element name here, so their
	/// names come from their own types. MessageNumber is a short, so it defaults to 0.
	/// </summary>
	[Ep2XmlItem(Name = "cfgdatantf")]
	public class ConfigDataNotification : Common.Ep2Container
	{
		/// <summary>
		/// Gets or sets messagenumber
		/// </summary>
		[Range(0, 9999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
		public short MessageNumber { get; set; }

		/// <summary>
		/// Gets or sets acquirerconfigdata
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		public AcquirerConfigData AcquirerConfigData { get; set; }

		/// <summary>
		/// Gets or sets acquirerid
		/// </summary>
		[Range(0, 99999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "AcqID")]
		public long AcquirerId { get; set; }

		/// <summary>
		/// Gets or sets cardprofiletabledata
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		public CardProfileTableData CardProfileTableData { get; set; }

		/// <summary>
		/// Gets or sets certificationauthdata
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		public CertificationAuthData CertificationAuthData { get; set; }

		/// <summary>
		/// Gets or sets terminalapplicationconfigdata
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		public TerminalApplicationConfigData TerminalApplicationConfigData { get; set; }

		/// <summary>
		/// Gets or sets terminalapplicationconfigdataecommerce
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		public TerminalApplicationConfigDataECommerce TerminalApplicationConfigDataECommerce { get; set; }

		/// <summary>
		/// Gets or sets terminalcontactlessapplicationconfigdata
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		public TerminalContactlessApplicationConfigData TerminalContactlessApplicationConfigData { get; set; }

		/// <summary>
		/// Gets or sets terminalid
		/// </summary>
		[RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TrmID")]
		public string TerminalId { get; set; }
	}

}
