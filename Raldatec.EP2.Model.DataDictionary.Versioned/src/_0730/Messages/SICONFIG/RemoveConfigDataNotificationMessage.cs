/*
 * Models a remove-configuration-data notification: RemoveConfigDataNotificationMessage wraps one
 * mandatory remcfgdatantf container. That container requires a nested RemoveConfigData container
 * alongside the SCID and terminal id, with msgnum optional.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SICONFIG
{
	/// <summary>
	/// Unlike RemoveConfigDataAckMessage, this class is marked as a response message and sets no
	/// encoding or stream options.
	/// </summary>
	[Ep2ResponseMessage]
	public class RemoveConfigDataNotificationMessage : Message
	{
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		public RemoveConfigDataNotification RemoveConfigDataNotification { get; set; }
	}

	[Ep2XmlItem(Name = "remcfgdatantf")]
	public class RemoveConfigDataNotification : Ep2Container
	{
		[Range(0, 9999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
		public short MessageNumber { get; set; }

		/// <summary>
		/// This is the only nested container in the class, and it is mandatory.
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		public RemoveConfigData RemoveConfigData { get; set; }

		[Range(0, 99999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "SCID")]
		public long SCId { get; set; }

		[RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TrmID")]
		public string TerminalId { get; set; }
	}

}
