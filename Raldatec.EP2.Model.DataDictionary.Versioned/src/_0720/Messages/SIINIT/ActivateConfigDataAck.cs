/*
 * Defines the actcfgdataack container, with a mandatory acquirer ID and terminal ID and an
 * optional message number.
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
    /// AcquirerId is a non-nullable long, so it always has a value. TerminalId must be exactly four
    /// uppercase letters or digits followed by four digits, such as ABCD1234.
    /// RegularExpressionAttribute by itself passes null or empty strings.
    /// </summary>
    [Ep2XmlItem(Name = "actcfgdataack")]
    public class ActivateConfigDataAck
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
        /// A non-nullable short, so it holds 0 when never set even though it is tagged Optional.
        /// Range narrows the type to 0–9999.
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
