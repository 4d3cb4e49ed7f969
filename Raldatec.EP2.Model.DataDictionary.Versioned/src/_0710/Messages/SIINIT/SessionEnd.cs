/*
 * Defines only the SessionEnd container, serialized as the sessend element, with no Message
 * wrapper declared here. It identifies the acquirer and terminal, and may add a message number and
 * a transaction sequence counter.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SIINIT
{
    [Ep2XmlItem( Name = "sessend" )]
    public class SessionEnd : Ep2Container
    {
        #region properties

        [Range( 0, 9999 )]
        [Ep2ConditionCode( Ep2ConditionCode.Optional )]
        [Ep2XmlItem( Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "" )]
        public short MessageNumber { get; set; }

        [Range( 0, 99999999999 )]
        [Ep2ConditionCode( Ep2ConditionCode.Mandatory )]
        [Ep2XmlItem( Name = "AcqID" )]
        public long AcquirerId { get; set; }

        [RegularExpression( "^[A-Z0-9]{4}[0-9]{4}$" )]
        [Ep2ConditionCode( Ep2ConditionCode.Mandatory )]
        [Ep2XmlItem( Name = "TrmID" )]
        public string TerminalId { get; set; }

        /// <summary>
        /// Int32 is wider than needed, so the range keeps the counter to eight digits, 0 to
        /// 99999999. Unlike the acquirer and terminal IDs, it is optional.
        /// </summary>
        [Range( 0, 99999999 )]
        [Ep2ConditionCode( Ep2ConditionCode.Optional )]
        [Ep2XmlItem( Name = "TrxSeqCnt" )]
        public Int32 TransactionSequenceCounter { get; set; }

        #endregion
    }
}
