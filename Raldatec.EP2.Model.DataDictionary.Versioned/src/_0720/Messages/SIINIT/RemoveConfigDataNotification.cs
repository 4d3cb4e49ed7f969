/*
 * Defines the remcfgdatantf container: mandatory acquirer and terminal IDs, an optional message
 * number attribute, and one mandatory RemoveConfigData block, which is validated as a nested
 * container.
 */
#region

using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;

#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SIINIT
{
    [Ep2XmlItem(Name = "remcfgdatantf")]
    public class RemoveConfigDataNotification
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
        /// Declared as an attribute node with no namespace. As a short it defaults to 0, inside
        /// Range(0, 9999).
        /// </summary>
        [Ep2XmlItem(Name = "msgnum", NamespacePrefix = "", NamespaceString = "", NodeType = XmlNodeType.Attribute)]
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Unlike the configuration blocks in ConfigDataNotification, which are all optional, this
        /// nested container is tagged Mandatory.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public RemoveConfigData RemoveConfigData { get; set; }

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
