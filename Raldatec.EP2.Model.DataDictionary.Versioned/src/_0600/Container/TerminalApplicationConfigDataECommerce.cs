/*
 * Describes one e-commerce terminal application configuration as a container of scalar values,
 * byte arrays and four lists of nested containers, with no behaviour of its own. Each property's
 * attributes give its XML item name, whether it is mandatory or optional, and its length, range or
 * character limits, so all rules live in the metadata.
 */
using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
    [Ep2XmlItem(Name = "tacd")]
    public class TerminalApplicationConfigDataECommerce : Ep2Container
    {
        /// <summary>
        /// MaxLength on a byte array counts elements, so this list may hold at most 128 bytes.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory), Ep2XmlItem(Name = "AcqTCDOL"), System.ComponentModel.DataAnnotations.MaxLength(128)]
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

        /// <summary>
        /// The Range limits allow up to twelve decimal digits; a null value passes RangeAttribute,
        /// which suits this optional field.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "AppConfVersion"), System.ComponentModel.DataAnnotations.Range(0, 999999999999)]
        public long? ApplicationConfigurationVersion { get; set; }

        /// <summary>
        /// The AID is capped at 16 bytes, and the functions bitmap below at 6 bytes.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory), Ep2XmlItem(Name = "AID"), System.ComponentModel.DataAnnotations.MaxLength(16)]
        public byte[] Aid { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory), Ep2XmlItem(Name = "TrxFctBits"), System.ComponentModel.DataAnnotations.MaxLength(6)]
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }

        /// <summary>
        /// The pattern admits code points 0x00 to 0x7E and 0xA0 to 0xFF and matches the empty
        /// string, so "Café" passes (é is 0xE9) but "€" (U+20AC) fails.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "BrandDom"), System.ComponentModel.DataAnnotations.MaxLength(16), System.ComponentModel.DataAnnotations.RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string BrandDomestic { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory), Ep2XmlItem(Name = "Brand"), System.ComponentModel.DataAnnotations.MaxLength(16), System.ComponentModel.DataAnnotations.RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Brand { get; set; }

        /// <summary>
        /// Being a non-nullable short, an unset value is 0, which still lies inside 0 to 999.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory), Ep2XmlItem(Name = "DefTrxCurrC"), System.ComponentModel.DataAnnotations.Range(0, 999)]
        public short DefaultTrxCurrencyCode { get; set; }

        /// <summary>
        /// Each nullable short here may be left null, and a set value must fall inside its own
        /// range, such as 0 to 1 for the PAN verification method.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "EComChallengeFlag"), System.ComponentModel.DataAnnotations.Range(0, 9)]
        public short? ECommerceChallengeFlag { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "EComChallengeLifeTime"), System.ComponentModel.DataAnnotations.Range(0, 9999)]
        public short? ECommerceChallengeLifeTime { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "MctCC"), System.ComponentModel.DataAnnotations.Range(0, 9999)]
        public short? MerchantCategoryCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "PANVerMeth"), System.ComponentModel.DataAnnotations.Range(0, 1)]
        public short? PanVerificationMethod { get; set; }

        /// <summary>
        /// All four lists are mandatory and each item type is itself a container.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory), Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData"), ValidateEp2Container]
        public List<Container.CurrencyData> Currencies { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory), Ep2XmlEp2ContainerListItem(Name = "SetDfAuthAmt", ListItemXmlName = "DefAuthAmtCurr"), ValidateEp2Container]
        public List<Container.DefaultAuthorisationAmount> DefaultAuthorisationAmounts { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory), Ep2XmlEp2ContainerListItem(Name = "SetTrmFL", ListItemXmlName = "TrmFLCurr"), ValidateEp2Container]
        public List<Container.TerminalFloorLimit> TerminalFloorLimits { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory), Ep2XmlEp2ContainerListItem(Name = "SetTrxAmtRng", ListItemXmlName = "TrxRng"), ValidateEp2Container]
        public List<Container.TransactionRange> TrxAmountRanges { get; set; }

        /// <summary>
        /// MaxLength(1) with this pattern allows at most one ASCII letter or digit, such as "A" or
        /// "7".
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory), Ep2XmlItem(Name = "TCC"), System.ComponentModel.DataAnnotations.MaxLength(1), System.ComponentModel.DataAnnotations.RegularExpression("^[A-Za-z0-9]*$")]
        public string TransactionCategoryCode { get; set; }
    }
}
