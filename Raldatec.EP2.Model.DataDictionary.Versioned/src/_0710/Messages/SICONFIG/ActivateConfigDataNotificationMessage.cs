/*
 * Models the activate-config-data notification. ActivateConfigDataNotificationMessage is flagged
 * as a response message and holds one mandatory ActivateConfigDataNotification container. That
 * container has the same SCID, terminal-ID and optional message-number fields as the
 * acknowledgement.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Deviations = Raldatec.EP2.Model.Common.Deviations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG
{
    /// <summary>
    /// Unlike the acknowledgement, this carries Ep2ResponseMessage with no encoding or streaming
    /// settings.
    /// </summary>
    [Ep2ResponseMessage]
    public class ActivateConfigDataNotificationMessage : Message
    {
        #region properties

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ActivateConfigDataNotification ActivateConfigDataNotification { get; set; }

        #endregion
    }

    [Ep2XmlItem(Name = "actcfgdatantf")]
    public class ActivateConfigDataNotification : Ep2Container
    {
        #region properties

        /// <summary>
        /// A short could hold up to 32767, so the range is what limits the msgnum attribute to four
        /// digits, 0 to 9999.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
        #endregion
    }
}
