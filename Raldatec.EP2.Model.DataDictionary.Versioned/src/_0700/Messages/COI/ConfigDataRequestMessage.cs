/*
 * Models the configuration data request, which its attributes mark as the first message of a
 * session with MAC security. ConfigDataObject selects what is requested, and the nested IWhen
 * classes read it to make MerchantId mandatory for the AD object and TerminalId mandatory for the
 * TCD object. SC and acquirer identifiers, the request type and the data object are always
 * mandatory, while communication type and message number are optional.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.COI
{
    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac,
        ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ConfigDataRequestMessage : Message
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public ConfigDataRequest ConfigDataRequest { get; set; }
    }

    [Ep2XmlItem(Name = "cfgdatareq")]
    public class ConfigDataRequest : Ep2Container
    {
        /// <summary>
        /// Compares ConfigDataObject case-insensitively against the AD enum name, so "ad" also
        /// matches. A null ConfigDataObject does not match, so the mandatory check can report it.
        /// </summary>
        public class WhenAdminDataRequest : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // The type check and null check both come before the cast and the ToUpper call, so
                // neither of those can throw.
                return instance is ConfigDataRequest && ((ConfigDataRequest) instance).ConfigDataObject != null && ((ConfigDataRequest) instance).ConfigDataObject.ToUpper().Equals(DataDictionary.Unversioned.DataElements.ConfigDataObject.AD.ToString());
            }
        }

        /// <summary>
        /// Same test as WhenAdminDataRequest, but against the TCD enum name. A value such as "tcd"
        /// matches after upper-casing, and a null value never does.
        /// </summary>
        public class WhenTrmCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                return instance is ConfigDataRequest && ((ConfigDataRequest) instance).ConfigDataObject != null && ((ConfigDataRequest) instance).ConfigDataObject.ToUpper().Equals(DataDictionary.Unversioned.DataElements.ConfigDataObject.TCD.ToString());
            }
        }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        [Range(0, 99999999999)]
        public long SCId { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DataReqType")]
        [Range(0, 99)]
        public short? DataRequestType { get; set; }

        [Ep2ConditionCode(typeof(WhenAdminDataRequest), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctID")]
        [RegularExpression("(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        public string MerchantId { get; set; }

        [Ep2ConditionCode(typeof(WhenTrmCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
        public string TerminalId { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ConfDataObj")]
        [RegularExpression("^[A-Za-z]*$")]
        [StringLength(8)]
        public string ConfigDataObject { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CommType")]
        [Range(0, 99)]
        public short? CommunicationType { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "",
            NamespacePrefix = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999)]
        public long AcquirerId { get; set; }
    }
}
