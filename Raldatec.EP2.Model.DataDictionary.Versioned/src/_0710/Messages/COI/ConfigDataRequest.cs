using System;
using System.Linq;
using System.Xml;

using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.COI
{
    /// <summary>
    /// Serialised as "cfgdatareq". Each When class below compares ConfigDataObject
    /// case-insensitively, through ToUpper, against an enum member name. A null ConfigDataObject
    /// makes these checks return false.
    /// </summary>
    [Ep2XmlItem(Name = "cfgdatareq")]
    public class ConfigDataRequest : Ep2Container
    {
        /// <summary>
        /// A sequential non-negative integer value, which is used to identify a message instance
        /// within a session.
        /// Message numbers shall be assigned starting at a predefined value for each session and
        /// shall be incremented by 1 for every consecutive new message.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public Int16 MessageNumber { get; set; }

        /// <summary>
        /// The acquirer identifier.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public Int64 AcquirerId { get; set; }

        /// <summary>
        /// Communication type
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "CommType")]
        public Int16? CommunicationType { get; set; }
        
        /// <summary>
        /// Configuration Data Object
        /// </summary>
        [StringLength(8)]
        [RegularExpression("^[A-Za-z]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "ConfDataObj")]
        public String ConfigDataObject { get; set; }

        /// <summary>
        /// MerchantId is required when the requested object is "AD". A lowercase "ad" also matches
        /// because the value is uppercased first.
        /// </summary>
        public class WhenAdminDataRequest : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ConfigDataRequest))
                {
                    return false;
                }
                return ((ConfigDataRequest)instance).ConfigDataObject != null && ((ConfigDataRequest)instance).ConfigDataObject.ToUpper().Equals(Unversioned.DataElements.ConfigDataObject.AD.ToString());
            }
        }

        /// <summary>
        /// TerminalId is required only when the requested object is "TCD". The comparison is an
        /// exact match after uppercasing, so "TCACD" does not match here.
        /// </summary>
        public class WhenTrmCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ConfigDataRequest))
                {
                    return false;
                }
                return ((ConfigDataRequest)instance).ConfigDataObject != null && ((ConfigDataRequest)instance).ConfigDataObject.ToUpper().Equals(Unversioned.DataElements.ConfigDataObject.TCD.ToString());
            }
        }

        /// <summary>
        /// ContactlessKernelId is required only for the "TCACD" object. It is an exact match, so
        /// "TCD" does not trigger this rule.
        /// </summary>
        public class WhenTcacd : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ConfigDataRequest))
                {
                    return false;
                }
                return ((ConfigDataRequest)instance).ConfigDataObject != null && ((ConfigDataRequest)instance).ConfigDataObject.ToUpper().Equals(Unversioned.DataElements.ConfigDataObject.TCACD.ToString());
            }
        }

        /// <summary>
        /// Contactless Kernel ID
        /// </summary>
        [MaxLength(3)]
        [Ep2ConditionCode(typeof(WhenTcacd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessKnlID")]
        public Byte[] ContactlessKernelId { get; set; }

        /// <summary>
        /// Code indicating what type of data is requested.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "DataReqType")]
        public Int16? DataRequestType { get; set; }
 
        /// <summary>
        /// Merchant identifier. It is provided by the Acquirer, and uniquely identifies a set of transactions.
        /// </summary>
        [RegularExpression("(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        [Ep2ConditionCode(typeof(WhenAdminDataRequest), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctID")]
        public String MerchantId { get; set; }

        /// <summary>
        /// The security controller identifier.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        public Int64 SCId { get; set; }

        /// <summary>
        /// Unique terminal identifier assigned by cardholder authentication system. Composed of “Serial number” and “Reference”.
        /// </summary>
        [RegularExpression("(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
        [Ep2ConditionCode(typeof(WhenTrmCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public String TerminalId { get; set; }
    }
}
