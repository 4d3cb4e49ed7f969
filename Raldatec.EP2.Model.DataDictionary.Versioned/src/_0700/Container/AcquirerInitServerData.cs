/*
 * Holds the acquirer initialisation server data for the aisd element. Its rules are all declared
 * as attributes: an XML tag name, condition codes per direction, and DataAnnotations limits. To
 * change a limit or a requirement, edit the attribute. The contact address and the communication
 * address are nested containers marked with ValidateEp2Container. AcquirerInitServerDataStatus
 * uses the same element name but carries a smaller set of fields.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    using System;
    using System.ComponentModel.DataAnnotations;

    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.COI;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

    [Ep2XmlItem(Name = "aisd")]
    public class AcquirerInitServerData : Ep2Container
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In, Deviations.None)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out, Deviations.None)]
        [Ep2XmlItem(Name = "AcqCctAddr")]
        public AcquirerContactAddress AcquirerContactAddress { get; set; }

        /// <summary>
        /// The range is inclusive, so the identifier may be 0 through 99999999999, which is up to
        /// eleven decimal digits. As a long it cannot be null, so an unset value reads as 0 and
        /// still passes the range.
        /// </summary>
        [Range(0.0, 99999999999.0)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Required only for the In direction, since no Out condition is declared. MaxLength caps
        /// the byte array at 304 bytes.
        /// </summary>
        [MaxLength(304)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.In, Deviations.None)]
        [Ep2XmlItem(Name = "AcqInitPubKey")]
        public byte[] InitPublicKey { get; set; }

        /// <summary>
        /// The character class admits U+0000 to U+007E and U+00A0 to U+00FF, so printable ASCII and
        /// Latin-1 letters pass. DEL, U+0080 to U+009F and anything above U+00FF, such as a euro
        /// sign, fail. The bar inside the brackets is a literal and is already in range.
        /// </summary>
        [StringLength(255)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In, Deviations.None)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out, Deviations.None)]
        [Ep2XmlItem(Name = "AdminRem")]
        public string AdminRemark { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.In, Deviations.None)]
        [Ep2XmlItem(Name = "CommAddrAcqInitSrv")]
        public CommunicationAddress InitServerCommunicationAddress { get; set; }

        /// <summary>
        /// Both dates are optional in each direction and are checked against the eight-digit
        /// yyyyMMdd form, year then month then day.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In, Deviations.None)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out, Deviations.None)]
        [Ep2XmlItem(Name = "ConfActivDate")]
        public string ConfigurationActivationDate { get; set; }

        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In, Deviations.None)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out, Deviations.None)]
        [Ep2XmlItem(Name = "DataLastChDate")]
        public string DataLastChangeDate { get; set; }

        /// <summary>
        /// The property is nullable and Range tests only a value that is present, so null passes.
        /// Otherwise only 0, 1 or 2 is accepted.
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In, Deviations.None)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out, Deviations.None)]
        [Ep2XmlItem(Name = "DataStatus")]
        public short? DataStatus { get; set; }
    }
}
