using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    /// <summary>
    /// Acquirer Initialization Server Data.
    /// </summary>
    [Ep2XmlItem(Name = "aisd")]
    public class AcquirerInitServerData : Ep2Container
    {
        /// <summary>
        /// Acquirer Contact Address.
        /// </summary>
        [Ep2XmlItem(Name = "AcqCctAddr")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [ValidateEp2Container]
        public AcquirerContactAddress AcquirerContactAddress { get; set; }

        /// <summary>
        /// Identifier for the Acquirer.
        /// </summary>
        [Ep2XmlItem(Name = "AcqID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99999999999)]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Initialization Public Key for a certificate owned by the Acquirer Initialization Server.
        /// </summary>
        [Ep2XmlItem(Name = "AcqInitPubKey")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.In)]
        [MaxLength(283)]
        public byte[] InitPublicKey { get; set; }

        /// <summary>
        /// Any administration remark from the Acquirer System Administrator concerning Acquirer Initialization Server Configuration.
        /// </summary>
        [Ep2XmlItem(Name = "AdminRem")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [StringLength(255)]
        public string AdminRemark { get; set; }

        /// <summary>
        /// Communication Address for the Initialization Server.
        /// </summary>
        [Ep2XmlItem(Name = "CommAddrAcqInitSrv")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.In)]
        [ValidateEp2Container]
        public CommunicationAddress InitServerCommunicationAddress { get; set; }

        /// <summary>
        /// Configuration Activation Date - YYYYMMDD.
        /// </summary>
        [Ep2XmlItem(Name = "ConfActivDate")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string ConfigurationActivationDate { get; set; }

        /// <summary>
        /// Date and time information with indication of when the data was altered by software or database operation.
        /// </summary>
        [Ep2XmlItem(Name = "DataLastChDate")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string DataLastChangeDate { get; set; }

        /// <summary>
        /// Data status (0 to 2).
        /// </summary>
        [Ep2XmlItem(Name = "DataStatus")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [Range(0, 2)]
        public short? DataStatus { get; set; }
    }
}
