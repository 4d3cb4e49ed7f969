namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.COI
{
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Xml;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    /// <summary>
    /// [0531] Config Data Request container <see cref="Ep2Container"/>.
    /// </summary>
    [Ep2XmlItem(Name = "cfgdatareq")]
    public class ConfigDataRequest : Ep2Container
    {
        /// <summary>
        /// Gets or sets the message number.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Gets or sets the acquirer id.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Gets or sets the communication type.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CommType")]
        public short? CommunicationType { get; set; }

        /// <summary>
        /// Gets or sets the configuration data object.
        /// </summary>
        [StringLength(8)]
        [RegularExpression("^[A-Za-z]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "ConfDataObj")]
        public string ConfigDataObject { get; set; }

        /// <summary>
        /// Gets or sets the data request type.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataReqType")]
        public short? DataRequestType { get; set; }

        /// <summary>
        /// Gets or sets the merchant id.
        /// </summary>
        [RegularExpression("(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        [Ep2ConditionCode(typeof(WhenAdminDataRequest), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        /// <summary>
        /// Gets or sets the sales center id.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// Gets or sets the terminal id.
        /// </summary>
        [RegularExpression("(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
        [Ep2ConditionCode(typeof(WhenTrmCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// [0531] When admin data request.
        /// </summary>
        public class WhenAdminDataRequest : Ep2ConditionCodeAttribute.IWhen
        {
            /// <inheritdoc cref="Ep2ConditionCodeAttribute.IWhen.DoesApply"/>.
            public bool DoesApply(Ep2Container instance)
            {
                // Returns false for any other container type, so the merchant id stays optional
                // outside a config data request.
                if (!(instance is ConfigDataRequest))
                {
                    return false;
                }

                // ConfigDataObject is compared case-insensitively by upper-casing it, so "ad" and
                // "AD" both make MerchantId mandatory. A null ConfigDataObject returns false here,
                // leaving its own Mandatory condition to report it as missing.
                return ((ConfigDataRequest)instance).ConfigDataObject?.ToUpper().Equals(Unversioned.DataElements.ConfigDataObject.AD.ToString()) == true;
            }
        }

        /// <summary>
        /// [0531] When trm cnf data.
        /// </summary>
        public class WhenTrmCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            /// <inheritdoc cref="Ep2ConditionCodeAttribute.IWhen.DoesApply"/>.
            public bool DoesApply(Ep2Container instance)
            {
                // Same type guard as WhenAdminDataRequest; other containers never require a
                // terminal id.
                if (!(instance is ConfigDataRequest))
                {
                    return false;
                }

                // A TCD request (any casing) makes TerminalId mandatory; as above, a null
                // ConfigDataObject returns false.
                return ((ConfigDataRequest)instance).ConfigDataObject?.ToUpper().Equals(Unversioned.DataElements.ConfigDataObject.TCD.ToString()) == true;
            }
        }
    }
}
