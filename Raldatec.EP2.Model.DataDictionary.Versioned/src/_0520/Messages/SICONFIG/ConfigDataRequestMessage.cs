/*
 * Declares the config data request: a Message wrapper around the "cfgdatareq" container, whose
 * ConfigDataObject string decides which other keys must be present. Three nested IWhen classes
 * read that string and are named in conditional Ep2ConditionCode attributes. WhenAcqCnfData makes
 * AcquirerId mandatory, WhenAidCnfData makes AID mandatory, and WhenRidCnfData makes RID
 * mandatory. Each returns false for any other container type.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SICONFIG
{
    [Ep2ResponseMessage]
    public class ConfigDataRequestMessage : Message
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public ConfigDataRequest ConfigDataRequest { get; set; }
    }

    [Ep2XmlItem(Name = "cfgdatareq")]
    public class ConfigDataRequest : Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [global::System.ComponentModel.DataAnnotations.Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Nullable, so an absent acquirer ID can be told apart from 0. The upper bound does not
        /// fit an int, so this binds to RangeAttribute's double overload.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenAcqCnfData), Ep2ConditionCode.Mandatory)]
	    [Ep2XmlItem(Name = "AcqID")]
        [global::System.ComponentModel.DataAnnotations.Range(0, 99999999999)]
        public long? AcquirerId { get; set; }
        
        /// <summary>
        /// MaxLengthAttribute checks the array Length, so AID holds at most 16 bytes.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(typeof(WhenAidCnfData), Ep2ConditionCode.Mandatory)]
	    [Ep2XmlItem(Name = "AID")]
        public byte[] AID { get; set; }

        /// <summary>
        /// Letters only, at most eight of them. The IWhen classes match this value against
        /// ConfigDataObject enum member names, so renaming an enum member changes which requests
        /// need which keys.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
	    [Ep2XmlItem(Name = "ConfDataObj")]
        [RegularExpression("^[A-Za-z]*$")]
        [global::System.ComponentModel.DataAnnotations.StringLength(8)]
        public string ConfigDataObject { get; set; }
        
        /// <summary>
        /// RID holds at most 5 bytes and is mandatory only when ConfigDataObject is CAD.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenRidCnfData), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "RID")]
        public byte[] RID { get; set; }

        /// <summary>
        /// Non-nullable, so an unset SCId reads as 0, which the range check accepts.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
	    [Ep2XmlItem(Name = "SCID")]
        [global::System.ComponentModel.DataAnnotations.Range(0, 99999999999)]
        public long SCId { get; set; }
        
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
	    [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }

        public class WhenAcqCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ConfigDataRequest))
                {
                    return false;
                }
                // ConfigDataObject is upper-cased before the match, so "acd" and "ACD" both make
                // AcquirerId mandatory. A null ConfigDataObject reads as empty and returns
                // false.
                var confDataObj = (((ConfigDataRequest)instance).ConfigDataObject ?? string.Empty).ToUpper();
                // The enum is fully qualified because, inside ConfigDataRequest, the simple name
                // ConfigDataObject binds to the string property.
                return confDataObj.Equals(Unversioned.DataElements.ConfigDataObject.ACD.ToString()) ||
                        confDataObj.Equals(Unversioned.DataElements.ConfigDataObject.AISD.ToString());
            }
        }

        public class WhenAidCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ConfigDataRequest))
                {
                    return false;
                }
                var confDataObj = (((ConfigDataRequest)instance).ConfigDataObject ?? string.Empty).ToUpper();
                // Same normalisation as WhenAcqCnfData. For example, "tcacd" upper-cases to
                // "TCACD" and makes AID mandatory, while "CAD" does not.
                return confDataObj.Equals(Unversioned.DataElements.ConfigDataObject.TACD.ToString()) ||
                        confDataObj.Equals(Unversioned.DataElements.ConfigDataObject.TCACD.ToString()) ||
                        confDataObj.Equals(Unversioned.DataElements.ConfigDataObject.CPTD.ToString());
            }
        }

        public class WhenRidCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ConfigDataRequest))
                {
                    return false;
                }
                var confDataObj = (((ConfigDataRequest)instance).ConfigDataObject ?? string.Empty).ToUpper();
                // Only CAD triggers RID, and "cad" also matches after upper-casing.
                return confDataObj.Equals(Unversioned.DataElements.ConfigDataObject.CAD.ToString());
            }
        }
    }
}
