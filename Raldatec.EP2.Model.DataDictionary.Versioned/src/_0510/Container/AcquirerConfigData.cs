using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    /// <summary>
    /// Acquirer Config Data.
    /// </summary>
    [Ep2XmlItem(Name = "acd")]
    public class AcquirerConfigData : Ep2Container
    {
        /// <summary>
        /// Authentication Public Key for a certificate owned by the Acquirer for digital signatures.
        /// </summary>
        [Ep2XmlItem(Name = "AcqAuthPubKey")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(283)]
        public byte[] AuthPublicKey { get; set; }

        /// <summary>
        /// Data Sub Public Key for a certificate owned by the Acquirer for encryption.
        /// </summary>
        [Ep2XmlItem(Name = "AcqDSubPubKey")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(283)]
        public byte[] DataSubPublicKey { get; set; }

        /// <summary>
        /// Identifying code for the Acquirer.
        /// </summary>
        [Ep2XmlItem(Name = "AcqID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99999999999)]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Acquirer's initialization interval.
        /// </summary>
        [Ep2XmlItem(Name = "AcqIniInt")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        public int InitInterval { get; set; }

        /// <summary>
        /// Time for Acquirer's initialization.
        /// </summary>
        [Ep2XmlItem(Name = "AcqIniTime")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        public string InitTime { get; set; }

        /// <summary>
        /// Acquirer's name.
        /// </summary>
        [Ep2XmlItem(Name = "AcqName")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Name { get; set; }

        /// <summary>
        /// Communication Address for the Auth Server.
        /// </summary>
        [Ep2XmlItem(Name = "CommAddrAcqAuthSrv")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateEp2Container]
        public CommunicationAddress AuthServerCommunicationAddress { get; set; }

        /// <summary>
        /// Communication Address for the Data Sub Server.
        /// </summary>
        [Ep2XmlItem(Name = "CommAddrAcqDSubSrv")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateEp2Container]
        public CommunicationAddress DataSubServerCommunicationAddress { get; set; }
    }
}
