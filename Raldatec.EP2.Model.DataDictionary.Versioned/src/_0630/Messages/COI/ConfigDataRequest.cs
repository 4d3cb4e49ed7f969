/*
 * Defines the cfgdatareq body, which names the wanted configuration object in ConfDataObj and
 * identifies the acquirer and SC. Depending on that object, it also identifies the merchant or the
 * terminal. The two nested IWhen classes read ConfigDataObject and drive the conditional mandatory
 * codes on MerchantId for AD and on TerminalId for TCD. The other fields are fixed as optional or
 * mandatory, with Range, StringLength and RegularExpression constraining their values.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.COI
{
    [Ep2XmlItem(Name = "cfgdatareq")]
    public class ConfigDataRequest : Ep2Container
    {
        #region When's

        /// <summary>
        /// Matches when ConfigDataObject equals AD, ignoring case by upper-casing the value first.
        /// A null ConfigDataObject reads as empty and returns false.
        /// </summary>
        public class WhenAdminDataRequest : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var request = instance as ConfigDataRequest;
                if (request == null)
                {
                    return false;
                }
                // The type is written fully qualified because inside this class the bare name
                // ConfigDataObject refers to the string property. The value is upper-cased and
                // compared with the string form of the AD member, so "ad" becomes "AD" before the
                // comparison.
                return (request.ConfigDataObject ?? string.Empty).ToUpper().Equals(Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.ConfigDataObject.AD.ToString());
            }
        }

        /// <summary>
        /// Matches when ConfigDataObject equals TCD, ignoring case by upper-casing the value first.
        /// A null ConfigDataObject reads as empty here.
        /// </summary>
        public class WhenTrmCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var request = instance as ConfigDataRequest;
                if (request == null)
                {
                    return false;
                }
                return (request.ConfigDataObject ?? string.Empty).ToUpper().Equals(Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.ConfigDataObject.TCD.ToString());
            }
        }

        #endregion



        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        [Range(0, 9.9999999999E+10)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Nullable, so an absent optional CommType can be told apart from 0.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CommType")]
        public short? CommunicationType { get; set; }

        /// <summary>
        /// Up to eight letters in either case; the IWhen classes upper-case the value before
        /// comparing, so case does not matter to them.
        /// </summary>
        [StringLength(8)]
        [RegularExpression(@"^[A-Za-z]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ConfDataObj")]
        public string ConfigDataObject { get; set; }

        /// <summary>
        /// Mandatory but nullable, so a missing value stays null instead of defaulting to 0.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DataReqType")]
        public short? DataRequestType { get; set; }

        /// <summary>
        /// The (^$) branch lets an empty string pass when the field is not required. Otherwise the
        /// value is 1 to 8 upper-case letters or digits followed by exactly 7 digits, 8 to 15
        /// characters in all. For example, "AB1234567" matches and "1234567" does not.
        /// </summary>
        [RegularExpression(@"(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        [Ep2ConditionCode(typeof(WhenAdminDataRequest), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        [Range(0, 9.9999999999E+10)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// Either empty or exactly 8 characters: four upper-case letters or digits, then four
        /// digits. For example, "AB121234" matches, and lower-case letters fail.
        /// </summary>
        [RegularExpression(@"(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
        [Ep2ConditionCode(typeof(WhenTrmCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
