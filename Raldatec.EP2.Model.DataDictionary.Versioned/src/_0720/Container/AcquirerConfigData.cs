using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Security;
using static Raldatec.EP2.Model.Common.Constants;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    /// <summary>
    /// AcquirerConfigData
    /// </summary>
    [Ep2XmlItem(Name = DataElements.AcquirerConfigData)]
    public class AcquirerConfigData : Common.Ep2Container
    {
        #region dE 1085        
        /// <summary>
        /// Acquirer authentication public key
        /// </summary>        
        [MaxLength(304)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = DataElements.AcquirerAuthenticationPublicKey)]
        public byte[] AuthPublicKey { get; set; }
        #endregion

        #region dE 1094        
        /// <summary>
        /// Acquirer data substitution public key
        /// </summary>        
        [MaxLength(304)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = DataElements.AcquirerDataSubstitutionPublicKey)]
        public byte[] DataSubPublicKey { get; set; }
        #endregion

        #region dE 1086        
        /// <summary>
        /// Acquirer data identifier
        /// </summary>        
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = DataElements.AcquirerID)]
        public long AcquirerId { get; set; }
        #endregion

        #region dE 1249        
        /// <summary>
        /// Acquirer terminal's initialisation interval in minutes
        /// </summary>        
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = DataElements.AcquirerInitialisationInterval)]
        public int InitInterval { get; set; }
        #endregion

        #region dE 1242        
        /// <summary>
        /// Acquirer terminal's initialisation time as HHMMSS
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = DataElements.AcquirerInitialisationTime)]
        public string InitTime { get; set; }
        #endregion

        #region dE 1220        
        /// <summary>
        /// Company name of the acquirer
        /// </summary>        
        [StringLength(48)]
        [RegularExpression(REGEX_FORMAT_PATTERN_INSIDE_MAIN_CHARFIELD)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = DataElements.AcquirerName)]
        public string Name { get; set; }
        #endregion

        #region dE 1287        
        /// <summary>
        /// Acquirer authentication server communication address
        /// Shall include at least one element of type CAEmail or CAInternet to be usable
        /// </summary>        
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = DataElements.AcquirerAuthenticationServerCommunicationAddress)]
        public CommunicationAddress AuthServerCommunicationAddress { get; set; }
        #endregion

        #region dE 1286        
        /// <summary>
        /// Acquirer data-substitution server communication address
        /// Shall include at least one element of type CAEmail or CAInternet to be usable
        /// </summary>        
        [ValidateEp2Container]        
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = DataElements.AcquirerDataSubstitutionServerCommunicationAddress)]
        public CommunicationAddress DataSubServerCommunicationAddress { get; set; }
        #endregion

        #region dE 1225        
        /// <summary>
        /// Acquirer PAN receipt key data object list
        /// </summary>        
        [MaxLength(128)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = DataElements.AcquirerPanReceiptKeyDataObjectList)]
        public byte[] KeyPANReceiptDOL { get; set; }

        /// <summary>
        /// Acquirer PAN receipt key data object list index
        /// </summary>
        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "KeyPANRctDOLInd")]
        public byte[] KeyPANReceiptDOLIndex { get; set; }
        #endregion

        #region dE 1226        
        /// <summary>
        /// Acquirer PAN receipt key identifier
        /// </summary>        
        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = DataElements.AcquirerPanReceiptKeyIdentifier)]
        public byte[] KeyPanReceiptIndex { get; set; }
        #endregion

        #region dE 1227      
        /// <summary>
        /// Acquirer PAN receipt key on the terminal
        /// </summary>        
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 24)]
        [Ep2EncryptedDataElement(XPath = "//ep2:acd/ep2:KeyPANRctTrm", Reencrypt = true, ReencryptionKeyType = KeyType.KeyPanReceiptAcquirer, Options = EncryptionOption.KeyPanReceiptTrm, ReencryptionKeyIndexPropertyName = nameof(KeyPanReceiptIndex))]
        [Ep2XmlItem(Name = DataElements.AcquirerPanReceiptKeyOnTheTerminal)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public Common.Ep2EncryptedDataElement<byte[]> KeyPanReceiptTerminal { get; set; }

        #endregion

        #region dE 1231
        /// <summary>
        /// Acquirer transaction certificate data object list follow-on
        /// </summary>        
        [MaxLength(128)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = DataElements.AcquirerTransactionCertificateDataObjectListFollowOn)]
        public byte[] AcquirerTransactionCertificateDataObjectListFollowOn { get; set; }
        #endregion

        #region dE 1232
        /// <summary>
        /// Acquirer transaction certificate data object list reservation
        /// </summary>        
        [MaxLength(128)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = DataElements.AcquirerTransactionCertificateDataObjectListReservation)]
        public byte[] AcquirerTransactionCertificateDataObjectListReservation { get; set; }
        #endregion

    }
}
