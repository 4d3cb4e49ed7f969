/*
 * Declares the "ad" status container, a cut-down counterpart of AdminData that shares its element
 * name. The merchant ID is mandatory in any direction, the activation date must be present as a
 * tag, and the last-change date and data status are optional. Unlike AdminData, none of its rules
 * depend on the parent message.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container
{
    [Ep2XmlItem(Name = "ad")]
    public class AdminDataStatus : Ep2Container
    {
        #region properties

        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2XmlItem(Name = "ConfActivDate")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        public string ConfigurationActivationDate { get; set; }
        
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2XmlItem(Name = "DataLastChDate")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public string DataLastChangeDate { get; set; }

        [Range(0, 2)]
        [Ep2XmlItem(Name = "DataStatus")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public short? DataStatus { get; set; }
        
        /// <summary>
        /// Same pattern as AdminData.MerchantId: one to eight uppercase letters or digits, then
        /// exactly seven digits.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
        [Ep2XmlItem(Name = "MctID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public string MerchantId { get; set; }

        #endregion properties
    }
}
