using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Ep2CC = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode;
using Ep2Dir = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction;
using Ep2Dev = Raldatec.EP2.Model.Common.Deviations;
using Ep2ItemNS = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItemAttribute;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SIINIT
{
    /// <summary>
    /// Typ: sessend, Id: 27.01
    /// </summary>
    [Ep2XmlItem(Name = "sessend")]
    public class SessionEnd : Ep2Container
    {
        /// <summary>
        /// Felid msgnum, Typ: dataelement, Id: msgnum
        /// </summary>
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Ep2ConditionCode(Ep2CC.Optional, Ep2Dir.Any)]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// [Required] Felid AcqID, Typ: dataelement, Id: acqid
        /// </summary>
        [Ep2XmlItem(Name = "AcqID")]
        [Ep2ConditionCode(Ep2CC.Mandatory, Ep2Dir.Any)]
        [Range(0, 99999999999)]
        public long AcquirerId { get; set; }

        /// <summary>
        /// [Required] Felid TrmID, Typ: dataelement, Id: terid
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [Ep2ConditionCode(Ep2CC.Mandatory, Ep2Dir.Any)]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Felid TrxSeqCnt, Typ: dataelement, Id: trxseqcnt
        /// </summary>
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        [Ep2ConditionCode(Ep2CC.Optional, Ep2Dir.Any)]
        [Range(0, 99999999)]
        public int TransactionSequenceCounter { get; set; }
    }
}
