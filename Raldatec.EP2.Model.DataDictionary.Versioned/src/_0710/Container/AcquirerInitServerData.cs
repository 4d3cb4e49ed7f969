using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    /// <summary>
    /// "aisd" [in/out] Acquirer Initialization Server Data
    /// </summary>
    /// <seealso cref="Ep2Container" />
    [Ep2XmlItem(Name = "aisd")]
    public class AcquirerInitServerData : Ep2Container
    {
        /// <summary>
        /// The acquirer contact address
        /// </summary>
        /// <value>
        /// The acquirer contact address.
        /// </value>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [Ep2XmlItem(Name = "AcqCctAddr")]
        public AcquirerContactAddress AcquirerContactAddress { get; set; }

        /// <summary>
        /// The acquirer identifier.
        /// </summary>
        /// <value>
        /// The acquirer identifier.
        /// </value>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// "AcqInitPubKey" [in] "Acquirer Initialization Public Key" [B base64]
        /// </summary>
        /// <value>
        /// The init public key.
        /// </value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "AcqInitPubKey")]
        [MaxLength(304)]
        public byte[] InitPublicKey { get; set; }

        /// <summary>
        /// Comment from acquirer. Could be used to add Codes, which are considered.
        /// </summary>
        /// <value>
        /// The administrator remark.
        /// </value>
        [StringLength(255)]
        [RegularExpression(Constants.REGEXP_EPP_LATINAN)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [Ep2XmlItem(Name = "AdminRem")]
        public string AdminRemark { get; set; }

        /// <summary>
        /// The CommAddrAcqInitSrv (Communication address from the issuer to the acquirer initserver)
        /// </summary>
        /// <value>
        /// The init server communication address.
        /// </value>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "CommAddrAcqInitSrv")]
        public CommunicationAddress InitServerCommunicationAddress { get; set; }

        /// <summary>
        /// The YYYYMMDD start date for the parameters set.
        /// </summary>
        /// <value>
        /// The configuration activation date.
        /// </value>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [Ep2XmlItem(Name = "ConfActivDate")]
        public string ConfigurationActivationDate { get; set; }

        /// <summary>
        /// The YYYYMMDD latest changes date for all configuration parameters.
        /// </summary>
        /// <value>
        /// The data last change date.
        /// </value>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [Ep2XmlItem(Name = "DataLastChDate")]
        public string DataLastChangeDate { get; set; }

        /// <summary>
        /// Status of configuration parameters
        /// 0 - parameters in use 
        /// 1 - parameters not in use 
        /// 2 - parameters temporary deactivated
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [Ep2XmlItem(Name = "DataStatus")]
        public short? DataStatus { get; set; }
    }
}
