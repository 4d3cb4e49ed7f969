/*
 * Defines the contactless application configuration container for the 0520 data dictionary. Each
 * field is bounded with DataAnnotations attributes (MaxLength on byte arrays and strings, Range on
 * numbers, RegularExpression on text) alongside element names and condition codes. Three lists
 * hold CurrencyData, DefaultAuthorisationAmount and TransactionRange items, and two optional
 * nested containers hold chip and magstripe initialisation data; all five carry
 * ValidateEp2Container. Null values pass the Range, MaxLength and RegularExpression checks
 * themselves.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    [Ep2XmlItem(Name = "tcacd")]
    public class TerminalContactlessApplicationConfigData : Ep2Container
    {
        [MaxLength(128)]
        [Ep2XmlItem(Name = "AcqTCDOL")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

        /// <summary>
        /// The long bound selects RangeAttribute's double overload, so values from 0 to
        /// 999999999999 (twelve nines) pass.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public long? ApplicationConfigurationVersion { get; set; }

        [MaxLength(16)]
        [Ep2XmlItem(Name = "AID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public byte[] Aid { get; set; }

        /// <summary>
        /// The left and right printing values are each limited to 0 through 99 and tagged
        /// Mandatory, yet both are nullable.
        /// </summary>
        [Range(0, 99)]
        [Ep2XmlItem(Name = "AppPANPrtL")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? ApplicationPanPrintingFormatLeft { get; set; }

        [Range(0, 99)]
        [Ep2XmlItem(Name = "AppPANPrtR")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? ApplicationPanPrintingFormatRight { get; set; }

        [Range(0, 1)]
        [Ep2XmlItem(Name = "AppSelInd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? ApplicationSelectionIndicator { get; set; }

        [MaxLength(2)]
        [Ep2XmlItem(Name = "TrxFctBits")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }

        /// <summary>
        /// Characters from U+0000 to U+007E and from U+00A0 to U+00FF are allowed, so plain ASCII
        /// and Latin-1 letters such as é pass, while U+007F to U+009F and anything above U+00FF
        /// fail; the length is at most 16 characters.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name = "BrandDom")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string BrandDomestic { get; set; }

        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name = "Brand")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public string Brand { get; set; }

        /// <summary>
        /// The property has no element-name tag of its own; the ContactlessChipInitData class
        /// carries one.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public ContactlessChipInitData ContactlessChipInitData { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public ContactlessMagstripeInitData ContactlessMagstripeInitData { get; set; }

        [Range(0, 2)]
        [Ep2XmlItem(Name = "CntryRestFlag")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? CountryRestrictionFlag { get; set; }

        /// <summary>
        /// Non-nullable, so an unset value reads as 0, which still lies inside the allowed 0 to
        /// 999.
        /// </summary>
        [Range(0, 999)]
        [Ep2XmlItem(Name = "DefTrxCurrC")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public short DefaultTrxCurrencyCode { get; set; }

        [Range(0, 9999)]
        [Ep2XmlItem(Name = "MctCC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public short? MerchantCategoryCode { get; set; }

        [Range(0, 3)]
        [Ep2XmlItem(Name = "PANTrunc")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public short? PanTruncationFlag { get; set; }

        /// <summary>
        /// Tagged with list name SetCurrC and item name CurrData; ValidateEp2Container marks the
        /// list for container validation.
        /// </summary>
        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public List<CurrencyData> Currencies { get; set; }

        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name = "SetDfAuthAmt", ListItemXmlName = "DefAuthAmtCurr")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public List<DefaultAuthorisationAmount> DefaultAuthorisationAmounts { get; set; }

        /// <summary>
        /// The item name TrxRng matches the class-level name on TransactionRange.
        /// </summary>
        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrxAmtRng", ListItemXmlName = "TrxRng")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public List<TransactionRange> TrxAmountRanges { get; set; }

        [MaxLength(4)]
        [Ep2XmlItem(Name = "TrmCtlessTrxQual")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public byte[] TerminalContactlessTrxQualifiers { get; set; }

        /// <summary>
        /// MaxLength(1) combined with the alphanumeric pattern allows a single ASCII letter or
        /// digit, such as R; empty and null strings pass both attributes.
        /// </summary>
        [MaxLength(1)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2XmlItem(Name = "TCC")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public string TransactionCategoryCode { get; set; }
    }
}
