/*
 * Models the answer to an authorisation request as a Message subclass flagged as a response. Its
 * single mandatory member is the AuthorisationResponse container, serialised as the authrsp
 * element. Every property states its rules as attributes: Ep2XmlItem gives the wire name and node
 * kind, Ep2ConditionCode marks the field mandatory or optional, and DataAnnotations attributes
 * bound numeric ranges, string patterns and lengths. Nested containers are marked with
 * ValidateEp2Container. One rule depends on another field: WhenApproved, named via typeof on
 * AuthorisationCode, reads AuthorisationResult and makes the code mandatory only for results in
 * the approved band.
 */
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.FE
{
    /// <summary>
    /// Von Level2 an das Payment Terminal gesendet, Antwort auf eine Autorisierungsanfrage
    /// </summary>
    [Ep2ResponseMessage]
    public class AuthorisationResponseMessage : Message {
        
        /// <summary>
        /// Container mit den Daten der Autorisierungsantwort
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public AuthorisationResponse AuthorisationResponse {get; set;}
    }

    [Ep2XmlItem(Name="authrsp")]
    public class AuthorisationResponse : Ep2Container {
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
        /// Container mit Zusatzinformationen
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public AdditionalInfo AdditionalInfo { get; set; }
        
        /// <summary>
        /// Autorisierter Betrag
        /// </summary>
        [Ep2XmlItem(Name="AmtAuth")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [System.ComponentModel.DataAnnotations.Range(0, 999999999999)]
        public long? AmountAuthorised { get; set; }
        
        /// <summary>
        /// Zusätzlicher Betrag
        /// </summary>
        [Ep2XmlItem(Name="AmtOther")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [System.ComponentModel.DataAnnotations.Range(0, 999999999999)]
        public long? AmountOther { get; set; }
        
        /// <summary>
        /// Verfügbarer Betrag
        /// </summary>
        [Ep2XmlItem(Name="AmtAvail")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [System.ComponentModel.DataAnnotations.Range(0, 999999999999)]
        public long? AmountAvailable { get; set; }
        
        /// <summary>
        /// Währungscode des verfügbaren Betrags
        /// </summary>
        [Ep2XmlItem(Name="AmtAvailCurrC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [System.ComponentModel.DataAnnotations.Range(0, 999)]
        public short? AmountAvailableCurrencyCode { get; set; }
        
        /// <summary>
        /// Autorisierungscode vom Acquirer, Pflicht bei genehmigter Autorisierung.
        /// </summary>
        [Ep2XmlItem(Name="AuthC")]
        [Ep2ConditionCode(typeof(WhenApproved), Ep2ConditionCode.Mandatory, Direction.Any)]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[A-Za-z0-9]*[ ]*$")]
        [System.ComponentModel.DataAnnotations.StringLength(6)]
        public string AuthorisationCode { get; set; }
        
        /// <summary>
        /// Autorisierungsantwort-Code (höchstens zwei alphanumerische Zeichen).
        /// </summary>
        [Ep2XmlItem(Name="AuthRespC")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[A-Za-z0-9]*$")]
        [System.ComponentModel.DataAnnotations.StringLength(2)]
        public string AuthorisationResponseCode { get; set; }
        
        /// <summary>
        /// Antwortergebnis; Werte bis 99 gelten als genehmigt.
        /// </summary>
        [Ep2XmlItem(Name="AuthReslt")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [System.ComponentModel.DataAnnotations.Range(0, 999)]
        public short AuthorisationResult { get; set; }
        
        /// <summary>
        /// Verfallsdatum des Guthabens im Format JJMMTT.
        /// </summary>
        [Ep2XmlItem(Name="BalExpDate")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        public string BalanceExpirationDate { get; set; }
        
        /// <summary>
        /// Text für den Karteninhaber
        /// </summary>
        [Ep2XmlItem(Name="Cardholder")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string Cardholder { get; set; }
        
        /// <summary>
        /// Kartentyp-Code.
        /// </summary>
        [Ep2XmlItem(Name="CardType")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [System.ComponentModel.DataAnnotations.Range(0, 99)]
        public short? CardType { get; set; }
        
        /// <summary>
        /// EMV issuer authentication data.
        /// </summary>
        [Ep2XmlItem(Name="IssAuthDat")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [System.ComponentModel.DataAnnotations.MaxLength(16)]
        public byte[] IssuerAuthenticationData { get; set; }
        
        /// <summary>
        /// EMV Script.
        /// </summary>
        [Ep2XmlItem(Name="IssScrpt")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [System.ComponentModel.DataAnnotations.MaxLength(256)]
        public byte[] IssuerScript { get; set; }
        
        /// <summary>
        /// Container mit im Original Reservation Response mitgesendeten EMV-Datensätze (TLVs)
        /// </summary>
        [Ep2XmlItem(Name="OrignResEMVD")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public OriginalReservationEmvData OriginalReservationEmvData { get; set; }
        
        /// <summary>
        /// Anzahl weiterer zu erwartender Versuche
        /// </summary>
        [Ep2XmlItem(Name="PINRetryCnt")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [System.ComponentModel.DataAnnotations.Range(0, 9)]
        public short? PinRetryCounter { get; set; }
        
        /// <summary>
        /// Container mit AID-Einschränkung
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public RestrictionsPerAid RestrictionsPerAid { get; set; }
        
        /// <summary>
        /// Sub brand (application label) for EMV cards
        /// </summary>
        [Ep2XmlItem(Name="SubBrand")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[A-Za-z0-9]*$")]
        [System.ComponentModel.DataAnnotations.StringLength(20)]
        public string SubBrand { get; set; }
        
        /// <summary>
        /// Terminal-ID
        /// </summary>
        [Ep2XmlItem(Name="TrmID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }
        
        /// <summary>
        /// Transaktions-Referenznummer des Acquirers
        /// </summary>
        [Ep2XmlItem(Name="TrxRefNum")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [System.ComponentModel.DataAnnotations.Range(0, 99999999999)]
        public long TransactionReferenceNumber { get; set; }
        
        /// <summary>
        /// Transaktionszähler
        /// </summary>
        [Ep2XmlItem(Name="TrxSeqCnt")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [System.ComponentModel.DataAnnotations.Range(0, 99999999)]
        public int TransactionSequenceCounter { get; set; }
        
        /// <summary>
        /// Auslöser für eine Terminal-Initialisierung
        /// </summary>
        [Ep2XmlItem(Name="TrigTrmInit")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [System.ComponentModel.DataAnnotations.Range(0, 9999)]
        public int? TriggerTerminalInit { get; set; }
    }

    /// <summary>
    /// Condition plugged into the Ep2ConditionCode on AuthorisationCode through typeof. That field
    /// counts as mandatory only when DoesApply returns true, which matches the "Pflicht bei
    /// genehmigter Autorisierung" note on the property.
    /// </summary>
    public class WhenApproved : Ep2ConditionCodeAttribute.IWhen {
        /// <summary>
        /// Returns true only for an AuthorisationResponse whose result lies in the approved band;
        /// any other input yields false.
        /// </summary>
        public bool DoesApply(Ep2Container instance) {
            // The is-test also fails for null, so a null or foreign container yields false before
            // the cast below is reached.
            if (!(instance is AuthorisationResponse)) return false;

            // The approved band is 0 to 99. A result of 0 or 99 gives true and makes
            // AuthorisationCode required. Anything from 100 up to the range limit 999 gives false,
            // so this rule does not require the code.
            return ((AuthorisationResponse)instance).AuthorisationResult <= 99;
        }
    }

}
