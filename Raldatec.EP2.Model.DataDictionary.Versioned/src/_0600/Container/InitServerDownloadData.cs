using System;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
    #region Acquirer

    /// <summary>
    /// Container AcquirerInitServerData BER-TLV Format C11"aisd
    /// </summary>
    [Ep2XmlItem(Name = "aisd")]
    public class AcquirerInitServerData : Ep2Container
    {
        /// <summary>
        /// AcquirerContactAddress
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In, Deviations.None)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out, Deviations.None)]
        [Ep2XmlItem(Name = "AcqCctAddr")]
        [ValidateEp2Container]
        public AcquirerContactAddress AcquirerContactAddress { get; set; }

        /// <summary>
        /// AcquirerId
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999)]
        public long AcquirerId { get; set; }

        /// <summary>
        /// InitPublicKey
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.In, Deviations.None)]
        [Ep2XmlItem(Name = "AcqInitPubKey")]
        [MaxLength(283)]
        public byte[] InitPublicKey { get; set; }

        /// <summary>
        /// AdminRemark
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In, Deviations.None)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out, Deviations.None)]
        [Ep2XmlItem(Name = "AdminRem")]
        [StringLength(255)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string AdminRemark { get; set; }

        /// <summary>
        /// CommunicationAddress of type Ep2Container.ValidateEp2Container
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.In, Deviations.None)]
        [Ep2XmlItem(Name = "CommAddrAcqInitSrv")]
        public CommunicationAddress InitServerCommunicationAddress { get; set; }

        /// <summary>
        /// ConfigurationActivationDate
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In, Deviations.None)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out, Deviations.None)]
        [Ep2XmlItem(Name = "ConfActivDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string ConfigurationActivationDate { get; set; }

        /// <summary>
        /// DataLastChangeDate
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In, Deviations.None)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out, Deviations.None)]
        [Ep2XmlItem(Name = "DataLastChDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string DataLastChangeDate { get; set; }

        /// <summary>
        /// DataStatus
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In, Deviations.None)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out, Deviations.None)]
        [Ep2XmlItem(Name = "DataStatus")]
        [Range(0, 2)]
        public short? DataStatus { get; set; }
    } // End of class AcquirerInitServerData

    /// <summary>
    /// Container AcquirerInitServerDataStatus BER-TLV Format C11"aisd
    /// </summary>
    [Ep2XmlItem(Name = "aisd")]
    public class AcquirerInitServerDataStatus : Ep2Container
    {
        /// <summary>
        /// AcquirerId
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999)]
        public long AcquirerId { get; set; }

        /// <summary>
        /// ConfigurationActivationDate
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ConfActivDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string ConfigurationActivationDate { get; set; }

        /// <summary>
        /// DataLastChangeDate
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DataLastChDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string DataLastChangeDate { get; set; }

        /// <summary>
        /// DataStatus
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Out, Deviations.None)]
        [Ep2XmlItem(Name = "DataStatus")]
        [Range(0, 2)]
        public short? DataStatus { get; set; }
    } // End of class AcquirerInitServerDataStatus

    #endregion

    
}
