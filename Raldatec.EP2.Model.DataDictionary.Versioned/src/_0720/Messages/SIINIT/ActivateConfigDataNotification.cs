/*
 * Defines the actcfgdatantf container, which has the same three fields and limits as the activate
 * ack: acquirer ID, terminal ID and a message number attribute.
 */
#region

using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SIINIT
{
    /// <summary>
    /// The acquirer ID bound of 99999999999 exceeds int, so Range compares as double. A lowercase
    /// terminal ID such as abcd1234 fails, because the character class admits only A–Z and 0–9.
    /// </summary>
    [Ep2XmlItem(Name = "actcfgdatantf")]
    public class ActivateConfigDataNotification
        : Ep2Container
    {
        #region Properties

        /// <summary>
        ///     Acquirer ID.
        /// </summary>
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public long AcquirerId { get; set; }
        
        /// <summary>
        /// Declared as an attribute node with no namespace. Being a short, it defaults to 0, which
        /// already satisfies Range(0, 9999).
        /// </summary>
        [Ep2XmlItem(Name = "msgnum", NamespacePrefix = "", NamespaceString = "", NodeType = XmlNodeType.Attribute)]
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public short MessageNumber { get; set; }

        /// <summary>
        ///     Terminal ID.
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public string TerminalId { get; set; }

        #endregion
    }
}
