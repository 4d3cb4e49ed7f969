using System;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Security;
using Ep2Common = Raldatec.EP2.Model.DataDictionary.Common;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    /// <summary>
    ///     Container-Funktion zur Verwaltung der ACD
    /// </summary>
    [Ep2XmlItem(Name = "acd")]
    public class AcquirerConfigData : Common.Ep2Container
    {
        /// <summary>
        ///     Authentisierungsschlüssel des Akzeptanzanbieters (diverse)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqAuthPubKey")]
        [MaxLength(283)]
        public byte[] AuthPublicKey { get; set; }

        /// <summary>
        ///     Datenschutzschlüssel des Akzeptanzanbieters (diverse)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqDSubPubKey")]
        [MaxLength(283)]
        public byte[] DataSubPublicKey { get; set; }

        /// <summary>
        ///     ID (Bankleitzahl) des Akzeptanzanbieters (u64)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999)]
        public long AcquirerId { get; set; }

        /// <summary>
        ///     Pausenzeitlänge der Terminals bis zur Wiederaufnahme der Akzeptanzfunktion (u16) (0…9999, in Minuten)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqIniInt")]
        [Range(0, 9999)]
        public int InitInterval { get; set; }

        /// <summary>
        ///     Startzeitpunkt der Terminals für die Wiederaufnahme der Akzeptanzfunktion (TIME)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqIniTime")]
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        public string InitTime { get; set; }

        /// <summary>
        ///     Anzeigename des Akzeptanzanbieters (Unicode ab v05.00.00, 48 characters)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqName")]
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string Name { get; set; }

        /// <summary>
        ///     Kommunikationsadresse für die Kommunikation mit dem Authentisierungsserver
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CommAddrAcqAuthSrv")]
        [ValidateEp2Container]
        public CommunicationAddress AuthServerCommunicationAddress { get; set; }

        /// <summary>
        ///     Kommunikationsadresse für die Kommunikation mit dem Datenschutzserver
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CommAddrAcqDSubSrv")]
        [ValidateEp2Container]
        public CommunicationAddress DataSubServerCommunicationAddress { get; set; }

        /// <summary>
        ///     Statischer Schlüssel für Quittungsdatensatzbestandteileverschlüsselung (ab v05.00.00)
        ///     By default this element has to be an encrypted data element. If not, the ep2 extension element "EncryptionStatus" can be set if the decryptor shall not be applied.
        ///     Within other versions the type "Ep2EncryptedDataElement" simply decorates the property with some attributes which are not used for simple parsing.
        ///     Within version 6.20 a custom type is used since the reencryption anymore has to be donme by the AS according to CERT-2019-00006.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "StatKeyPANRct")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 16)]
        [Ep2EncryptedDataElement(XPath = "//ep2:acd/ep2:StatKeyPANRct", Reencrypt = true, ReencryptionKeyType = KeyType.StaticKeyPanReceiptEncryptionKey, Options = EncryptionOption.StaticKeyPanReceipt, ReencryptionKeyIndexPropertyName = nameof(StaticKeyPanReceiptIndex))]
        public Ep2EncryptedDataElement<byte[]> StaticKeyPanReceipt { get; set; }

        /// <summary>
        ///     Index des statischen Quittungsdaten-verschlüsselungsschlüssels einer Transaktion (ab v05.00.00)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "StatKeyPANRctInd")]
        [MaxLength(1)]
        public byte[] StaticKeyPanReceiptIndex { get; set; }
    }
}
