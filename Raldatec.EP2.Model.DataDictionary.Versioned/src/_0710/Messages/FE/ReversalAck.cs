/*
 * Describes the reversal acknowledgement record, a smaller set of fields with the same limits and
 * XML names as their counterparts in AuthorisationResponse: acquirer, authorised amount, result,
 * currency and terminal.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.Common;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.FE
{
    /// <summary>
    /// Maps to the XML element revack; ReversalAckMessage carries one instance of it.
    /// </summary>
    [Ep2XmlItem(Name = "revack")]
    public class ReversalAck: Ep2Container
    {
        /// <summary>
        /// Int16 and Int64 are the same types as short and long, so values line up field for field
        /// with AuthorisationResponse.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
        public Int16 MessageNumber { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public Int64 AcquirerId { get; set; }

        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public Int64? AmountAuthorised { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthReslt")]
        public Int16 AuthorisationResult { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public Int16? TransactionCurrencyCode { get; set; }

        /// <summary>
        /// Same eight-character terminal pattern as in AuthorisationResponse; null passes the
        /// regex, so a missing value is left to the Mandatory condition.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
