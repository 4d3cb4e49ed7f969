using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System;
using System.ComponentModel.DataAnnotations;
using static Raldatec.EP2.Model.Common.Constants;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    /// <summary>
    /// AcquirerInitServerData
    /// </summary>
    [Ep2XmlItem(Name = DataElements.AcquirerInitialisationServerData)]
    public class AcquirerInitServerData : Common.Ep2Container
    {

        #region dE 970        
        /// <summary>
        /// Acquirer contact address
        /// </summary>        
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        [Ep2XmlItem(Name = DataElements.AcquirerContactAddress)]
        public AcquirerContactAddress AcquirerContactAddress { get; set; }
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

        #region dE 1134
        /// <summary>
        /// Acquirer initialisation public key
        /// </summary>        
        [MaxLength(304)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = DataElements.AcquirerInitialisationPublicKey)]
        public byte[] InitPublicKey { get; set; }
        #endregion

        #region dE 1135        
        /// <summary>
        /// Administrative remark
        /// </summary>        
        [StringLength(255)]
        [RegularExpression(REGEX_FORMAT_PATTERN_INSIDE_MAIN_CHARFIELD)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        [Ep2XmlItem(Name = DataElements.AdministrativeRemark)]
        public string AdminRemark { get; set; }
        #endregion

        #region dE 1142        
        /// <summary>
        /// Acquirer initialisation server communication address
        /// Shall include at least one element of type CAEmail or CAInternet to be usable
        /// </summary>        
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = DataElements.AcquirerInitialisationServerCommunicationAddress)]
        public CommunicationAddress InitServerCommunicationAddress { get; set; }
        #endregion

        #region dE 1147        
        /// <summary>
        /// Configuration activation date as YYYYMMDD
        /// </summary>        
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        [Ep2XmlItem(Name = DataElements.ConfigurationActivationDate)]
        public string ConfigurationActivationDate { get; set; }
        #endregion

        #region dE 1165        
        /// <summary>
        /// Date of last data change as YYYYMMDD
        /// </summary>        
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        [Ep2XmlItem(Name = DataElements.DataLastChangeDate)]
        public string DataLastChangeDate { get; set; }
        #endregion

        #region dE 1177        
        /// <summary>
        /// Data status
        /// </summary>        
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        [Ep2XmlItem(Name = DataElements.DataStatus)]
        public short? DataStatus { get; set; }
        #endregion
    }
}
