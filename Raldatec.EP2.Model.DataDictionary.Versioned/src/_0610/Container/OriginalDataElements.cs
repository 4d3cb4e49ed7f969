using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    /// <summary>
    /// O [0..1] Note: This container is used within use cases from both areas, clearing and settlement and check processes, under certain conditions (see individual notes below). It is included in reconciliation messages or immediate processing messages (service requests and service responses), for example, to identify the transaction that should be reconciled or restored. It contains all the (EP2) DEs and optionally (proprietary) PDEs needed to build an unambiguous identification of the required financial transaction. By definition, the information is taken from all (EP2) data elements defined and from any (proprietary) private data elements potentially occurring in the context of an intended financial transaction. This container is convenient when acceptance equipment performs store&amp;forward. It can be populated with all needed elements from the failed transaction and included in a new transaction, e.g. for reconciliation.
    /// </summary>
    [Ep2XmlItem(Name = "OrignDE")]
    public class OriginalDataElements : Ep2Container
    {
        /// <summary>
        /// C [1] Note: This unambiguously identifies the application on the card that has been used to perform the transaction.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// C [1] Note: This field is the unique ID of the POI / Terminal, as assigned by the acquirer. It is automatically unique within a certain context. In an offline environment it is unique within the context of the acceptance device (and thus per currently installed acceptance device application). In an online environment it is unique within the context of the acceptor. Together with the Transaction Sequence Counter (see below) this field unambiguously identifies a transaction from reconciliations originating in a certain component in this particular chain.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// C [1] Note: Specifies the current account between the card acceptance device / POI and the card (or card host) being used by the cardholder as this is assigned per card by the card issuer.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// C [1] Note: This references the transaction type of new EP2 transactions base on the EP2 transaction type originally executed.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short TransactionTypeExtension { get; set; }
    }
}
