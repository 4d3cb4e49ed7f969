/*
 * Defines a remove-configuration notification: a response message wrapping one remcfgdatantf
 * container. Besides the SCID and terminal ID, the container nests a mandatory RemoveConfigData
 * block that is marked for its own container validation.
 */
#region
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using Raldatec.EP2.Model.Common;
#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SICONFIG
{
	[Ep2ResponseMessage]
	public class RemoveConfigDataNotificationMessage : Message
	{
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[ValidateEp2Container]
		public RemoveConfigDataNotification RemoveConfigDataNotification { get; set; }
	}

	[Ep2XmlItem(Name = "remcfgdatantf")]
	public class RemoveConfigDataNotification : Ep2Container
	{
		/// <summary>
		/// msgnum is the only optional member here and the only one written as an XML attribute;
		/// every other member is a child element or a nested container.
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "msgnum", NamespaceString = "", NamespacePrefix = "", NodeType = XmlNodeType.Attribute)]
		[Range(0, 9999)]
		public short MessageNumber { get; set; }

		/// <summary>
		/// The one nested container in this element. Like the wrapper's own member, it is mandatory
		/// and carries ValidateEp2Container, unlike the flat SCID and TrmID values.
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[ValidateEp2Container]
		public RemoveConfigData RemoveConfigData { get; set; }

		/// <summary>
		///     Mandatory Check Value
		///     Tag for SCID
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "SCID")]
		[Range(0, 99999999999)]
		public long SCId { get; set; }

		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TrmID")]
		[RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
		public string TerminalId { get; set; }
	}
}
