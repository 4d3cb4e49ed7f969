using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SIINIT
{
    /// <summary>
    /// Activate Configuration Data is used for activation before the start of the login message phase in the SI_INIT flow
    /// (for an announced activation of acquirer configuration data)
    /// </summary>
    [Ep2ResponseMessage]
    public class ActivateConfigDataNotificationMessage : Message
    {
        /// <summary>
        /// For inner content
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        public ActivateConfigDataNotification ActivateConfigDataNotification { get; set; }
    }

    /// <summary>
    /// Activate Config Data Notification
    /// </summary>
    [Ep2XmlItem(Name = "actcfgdatantf")]
    public class ActivateConfigDataNotification : Ep2Container
    {
        /// <summary>
        /// Message number
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
        public Int16 MessageNumber { get; set; }

        /// <summary>
        /// Acquirer ID. Routing Information only (3)
        /// </summary>
        [Range(0, 99999_999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public Int64 AcquirerId { get; set; }

        /// <summary>
        /// Terminal identification, that is, the account number at the merchant’s bank.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public String TerminalId { get; set; }
    }
}
