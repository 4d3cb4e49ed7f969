/*
 * Models the acknowledgement of a reversal as a Message subclass flagged as a response. Its one
 * mandatory member is the ReversalAck container, serialised as the revack element. As in the
 * authorisation response, each field states its wire name, its mandatory or optional status and
 * its value limits as attributes. No field here depends on another: AuthorisationResult is
 * mandatory but no condition reads it, and there is no AuthorisationCode.
 */
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.FE
{
    /// <summary>
    /// Von Level2 an das Payment Terminal gesendet, Antwort auf ReversalNotificationMessage
    /// </summary>
    [Ep2ResponseMessage]
    public class ReversalAckMessage : Message {
        
        /// <summary>
        /// Container mit den Daten der Storno-Bestätigung
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ReversalAck ReversalAck {get; set;}
    }

    /// <summary>
    /// msgnum goes out as an XML attribute with an empty namespace and reads 0 when unset, since it
    /// is a plain short. AcquirerId needs long because 99999999999 exceeds int's range. The
    /// optional amount and currency code are nullable so that leaving them out differs from sending
    /// zero. TerminalId must be four uppercase letters or digits followed by four digits, for
    /// example "AB123456".
    /// </summary>
    [Ep2XmlItem(Name="revack")]
    public class ReversalAck : Ep2Container {
        /// <summary>
        /// Interne Nummer des Levl-2-Systems, die frei gewählt werden darf
        /// </summary>
        [Ep2XmlItem(Name="msgnum", NodeType=XmlNodeType.Attribute, NamespaceString="", NamespacePrefix="")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [System.ComponentModel.DataAnnotations.Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Acquirer-ID
        /// </summary>
        [Ep2XmlItem(Name="AcqID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [System.ComponentModel.DataAnnotations.Range(0, 99999999999)]
        public long AcquirerId { get; set; }
        
        /// <summary>
        /// Freizugebender Betrag
        /// </summary>
        [Ep2XmlItem(Name="AmtAuth")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [System.ComponentModel.DataAnnotations.Range(0, 999999999999)]
        public long? AmountAuthorised { get; set; }
        
        /// <summary>
        /// Antwortergebnis
        /// </summary>
        [Ep2XmlItem(Name="AuthReslt")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [System.ComponentModel.DataAnnotations.Range(0, 999)]
        public short AuthorisationResult { get; set; }
        
        /// <summary>
        /// Transaktionswährung als numerischer Währungscode
        /// </summary>
        [Ep2XmlItem(Name="TrxCurrC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [System.ComponentModel.DataAnnotations.Range(0, 999)]
        public short? TransactionCurrencyCode { get; set; }
        
        /// <summary>
        /// Terminal-ID
        /// </summary>
        [Ep2XmlItem(Name="TrmID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }
    }
}
