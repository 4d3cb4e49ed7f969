using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    /// <summary>
    /// TreatAsDom marks this header for DOM-style stream handling. AcquirerId is a non-nullable
    /// long, so an absent tag reads as 0, and the 11-digit Range bound allows one digit more than
    /// the 10 in its summary. PmsId has the same bound but is nullable, so it can be left unset.
    /// MerchantId needs one to eight uppercase letters or digits followed by exactly seven digits,
    /// which gives between 8 and 15 characters in total, for example "ABC1234567".
    /// ReconciliationAdviceFileTime accepts an empty string through its optional group. The header
    /// dates are checked with ValidateDateTimeOffset using "yyyyMMdd".
    /// </summary>
    [Ep2XmlItem(Name = "RAFHead")]
    [Ep2StreamItem(TreatAsDom = true)]
    public class ReconciliationAdviceFileHeader : Ep2Container
    {
        /// <summary>
        /// Acquirer Id
        /// 
        /// Mandatory.
        /// If repeated, the rightmost occurrence shall prevail.
        /// If absent or larger than 10, EP2 shall return a ReportCode/ReasonCode indicating the problem.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999)]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Currencies is written as a SetCurrC wrapper element that holds one CurrData element per
        /// entry. TagMandatory requires the tag, and each CurrencyData entry is validated as a
        /// nested container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        public List<CurrencyData> Currencies { get; set; }

        /// <summary>
        /// Merchant Id
        /// 
        /// Mandatory
        /// If repeated, the rightmost occurrence shall prevail.
        /// If not absent or larger than 12, EP2 shall return a ReportCode/ReasonCode indicating the problem.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctID")]
        [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
        public string MerchantId { get; set; }
            
        /// <summary>
        /// PMS Id
        /// 
        /// Mandatory for Lodging PMS
        /// Not used by APIs other than HC09.
        /// If repeated, the rightmost occurrence shall prevail.
        /// If absent or larger than 10, EP2 shall return a ReportCode/ReasonCode indicating the problem
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PMSID")]
        [Range(0, 99999999999)]
        public long? PmsId { get; set; }
            
        /// <summary>
        /// Period End Date.
        /// 
        /// Date, in the YYYYMMDD format.
        /// If repeated, the rightmost occurrence shall prevail.
        /// If absent, empty or in another format, EP2 adds empty characters and forwards
        /// Maps to DE17 - Capture Date. Stored but not reported to external systems.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateDateTimeOffset(@"yyyyMMdd")]
        [Ep2XmlItem(Name = "PeEndDate")]
        public string PeriodEndDate { get; set; }
            
        /// <summary>
        /// Date.
        /// 
        /// Mandatory.
        /// Date, in the YYYYMMDD format.
        /// If repeated, the rightmost occurrence shall prevail.
        /// If "00000000", EP2 shall return a ReportCode/ReasonCode indicating the problem.
        /// DE12 - Date and Time, Local Transaction
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateDateTimeOffset(@"yyyyMMdd")]
        [Ep2XmlItem(Name = "RAFDate")]
        public string ReconciliationAdviceFileDate { get; set; }
            
        /// <summary>
        /// Time.
        /// 
        /// Mandatory.
        /// Time, in the HHMMSS format.
        /// If repeated, the rightmost occurrence shall prevail.
        /// If absent, empty or in another format, EP2 adds 6 characters and forwards
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "RAFTime")]
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        public string ReconciliationAdviceFileTime { get; set; }

    }
}
