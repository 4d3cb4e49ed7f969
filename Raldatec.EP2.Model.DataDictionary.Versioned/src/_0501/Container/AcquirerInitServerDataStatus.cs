/*
 * Declares a slimmer container under the same "aisd" element name as AcquirerInitServerData,
 * keeping only the acquirer ID, the two yyyyMMdd dates and the data status. Its presence rules
 * differ from that class: both dates are TagMandatory in any direction, and DataStatus is
 * Mandatory only for Direction.Out.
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
    [Ep2XmlItem(Name = "aisd")]
    public class AcquirerInitServerDataStatus : Ep2Container
    {
        #region properties

        [Range(0, 99999999999)]
        [Ep2XmlItem(Name = "AcqID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public long AcquirerId { get; set; }

        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2XmlItem(Name = "ConfActivDate")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        public string ConfigurationActivationDate { get; set; }

        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2XmlItem(Name = "DataLastChDate")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        public string DataLastChangeDate { get; set; }

        /// <summary>
        /// Although it is mandatory for Out, the type is short?, so a missing value can still be
        /// represented; Range(0, 2) only constrains a value once one is set.
        /// </summary>
        [Range(0, 2)]
        [Ep2XmlItem(Name = "DataStatus")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Out, Deviations.None)]
        public short? DataStatus { get; set; }
        #endregion properties
    }
}
