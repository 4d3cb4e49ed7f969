/*
 * Defines the cfgdatareq container, where the ConfDataObj text decides which further identifiers
 * are mandatory. Three nested conditions upper-case ConfigDataObject and compare it with the text
 * of the AD, TCD or TCACD member of the unversioned ConfigDataObject type. Each of MctID, TrmID
 * and CtlessKnlID therefore becomes mandatory for one object kind only. Any other object text, or
 * a null one, leaves all three without a mandatory rule.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.COI
{
    [Ep2XmlItem(Name = "cfgdatareq")]
    public class ConfigDataRequest : Ep2Container
    {
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CommType")]
        public short? CommunicationType { get; set; }

        /// <summary>
        /// Up to eight ASCII letters of either case; the pattern itself also admits an empty
        /// string.
        /// </summary>
        [StringLength(8)]
        [RegularExpression(@"^[A-Za-z]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "ConfDataObj")]
        public string ConfigDataObject { get; set; }

        /// <summary>
        /// At most three bytes, and mandatory only when the object text matches TCACD.
        /// </summary>
        [MaxLength(3)]
        [Ep2ConditionCode(typeof(WhenTcacd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessKnlID")]
        public byte[] ContactlessKernelId { get; set; }

        /// <summary>
        /// Nullable, so unlike the plain short SCId an unset value stays null; valid values run 0
        /// to 99.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataReqType")]
        public short? DataRequestType { get; set; }

        /// <summary>
        /// Either empty, or one to eight uppercase letters or digits followed by exactly seven
        /// digits, giving 8 to 15 characters; for example, AB1234567 matches as AB plus 1234567
        /// after the greedy first group backs off.
        /// </summary>
        [RegularExpression(@"(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        [Ep2ConditionCode(typeof(WhenAdminDataRequest), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// Either empty, or four uppercase letters or digits followed by four digits, for example
        /// ABCD1234; mandatory only for the TCD object.
        /// </summary>
        [RegularExpression(@"(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
        [Ep2ConditionCode(typeof(WhenTrmCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        public class WhenAdminDataRequest : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ConfigDataRequest)) return false;
                // The comparison is case-insensitive on the request side through ToUpper; a null
                // ConfigDataObject does not apply.
                return ((ConfigDataRequest)instance).ConfigDataObject?.ToUpper().Equals(Unversioned.DataElements.ConfigDataObject.AD.ToString()) == true;
            }
        }

        public class WhenTrmCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ConfigDataRequest)) return false;
                return ((ConfigDataRequest)instance).ConfigDataObject?.ToUpper().Equals(Unversioned.DataElements.ConfigDataObject.TCD.ToString()) == true;
            }
        }

        public class WhenTcacd : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ConfigDataRequest)) return false;
                return ((ConfigDataRequest)instance).ConfigDataObject?.ToUpper().Equals(Unversioned.DataElements.ConfigDataObject.TCACD.ToString()) == true;
            }
        }
    }
}
