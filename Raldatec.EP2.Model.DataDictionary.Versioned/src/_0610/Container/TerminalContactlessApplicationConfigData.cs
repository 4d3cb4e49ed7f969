/*
 * Describes one contactless payment application's terminal configuration as a container that maps
 * to the XML element "tcacd". Each property's attributes give its condition code (mandatory,
 * optional or tag-mandatory, and the direction it applies to), its length, range or character
 * limits, and its XML name. A few properties are only conditionally mandatory. The nested IWhen
 * classes decide those conditions from the instance itself: an application counts as magstripe
 * when ContactlessMagStripeApplicationVersionNumber is non-null, and as kernel 2 when
 * ContactlessKernelId.IsKernel2() is true. Nested containers and lists carry ValidateEp2Container
 * alongside their own condition codes.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    [Ep2XmlItem(Name="tcacd")]
    public class TerminalContactlessApplicationConfigData : Ep2Container
    {
        /// <summary>
        /// MaxLength from DataAnnotations counts array elements when applied to a byte array, so
        /// this caps the list at 128 bytes. It sets no lower bound, so an empty array passes this
        /// attribute.
        /// </summary>
        [Ep2ConditionCode(
            Ep2ConditionCode.Mandatory,
            Direction.Any,
            Deviations.None)]
        [MaxLength(128)]
        [Ep2XmlItem(Name = "AcqTCDOL")]
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

        /// <summary>
        /// Twelve nines allow up to 12 decimal digits, which exceeds the int range and is why the
        /// property is a long. A null value passes RangeAttribute, so absence is governed only by
        /// the Optional condition code.
        /// </summary>
        [Ep2ConditionCode(
            Ep2ConditionCode.Optional,
            Direction.Any,
            Deviations.None)]
        [Range(0, 999999999999)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        public long? ApplicationConfigurationVersion { get; set; }

        [Ep2ConditionCode(
            Ep2ConditionCode.Mandatory,
            Direction.Any,
            Deviations.None)]
        [MaxLength(16)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// The character class allows U+0000–U+007E and U+00A0–U+00FF; the '|' inside the brackets
        /// is a literal and already falls in the first range. For example "é" (U+00E9) matches,
        /// while "€" (U+20AC) or U+0080 fails. The '*' lets an empty string match.
        /// </summary>
        [Ep2ConditionCode(
            Ep2ConditionCode.Mandatory,
            Direction.Any,
            Deviations.None)]
        [MaxLength(16)]        
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name = "AppLabel")]
        public string ApplicationLabel { get; set; }

        /// <summary>
        /// Being nullable lets a missing value be told apart from 0. RangeAttribute treats null as
        /// valid, so presence rests on the Mandatory condition code.
        /// </summary>
        [Ep2ConditionCode(
            Ep2ConditionCode.Mandatory,
            Direction.Any,
            Deviations.None)]
        [Range(0, 99)]
        [Ep2XmlItem(Name = "AppPANPrtL")]
        public short? ApplicationPanPrintingFormatLeft { get; set; }

        [Ep2ConditionCode(
            Ep2ConditionCode.Mandatory,
            Direction.Any,
            Deviations.None)]
        [Range(0, 99)]
        [Ep2XmlItem(Name = "AppPANPrtR")]
        public short? ApplicationPanPrintingFormatRight { get; set; }

        [Ep2ConditionCode(
            Ep2ConditionCode.Mandatory,
            Direction.Any,
            Deviations.None)]
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name = "AppPrefName")]
        public string ApplicationPreferredName { get; set; }

        /// <summary>
        /// Allowed values are 0 or 1 only.
        /// </summary>
        [Ep2ConditionCode(
            Ep2ConditionCode.Mandatory,
            Direction.Any,
            Deviations.None)]
        [Range(0, 1)]
        [Ep2XmlItem(Name = "AppSelInd")]
        public short? ApplicationSelectionIndicator { get; set; }

        /// <summary>
        /// The bitmap may be at most 6 bytes and is not forced to a fixed length.
        /// </summary>
        [Ep2ConditionCode(
            Ep2ConditionCode.Mandatory,
            Direction.Any,
            Deviations.None)]
        [MaxLength(6)]
        [Ep2XmlItem(Name = "TrxFctBits")]
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }

        [Ep2ConditionCode(
            Ep2ConditionCode.Optional,
            Direction.Any,
            Deviations.None)]
        [MaxLength(16)]  
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }

        [Ep2ConditionCode(
            Ep2ConditionCode.Mandatory,
            Direction.Any,
            Deviations.None)]
        [MaxLength(16)]  
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }

        /// <summary>
        /// Uses the conditional constructor, so the list is mandatory only when
        /// WhenMagstripeAndNotKernel2 returns true. Example: a non-null magstripe version number
        /// with a kernel id for which IsKernel2() is false makes it mandatory; the same data with a
        /// kernel 2 id does not.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenMagstripeAndNotKernel2),
            Ep2ConditionCode.Mandatory,
            Direction.Any)]
        [MaxLength(252)]
        [Ep2XmlItem(Name = "CVMList")]
        public byte[] CardholderVerificationMethods { get; set; }

        [Ep2ConditionCode(
            Ep2ConditionCode.Optional,
            Direction.Any,
            Deviations.None)]
        [Range(0, 1)]
        [Ep2XmlItem(Name = "CBOnlineFlag")]
        public short? CashbackOnlineFlag { get; set; }

        [Ep2ConditionCode(
            Ep2ConditionCode.Optional,
            Direction.Any,
            Deviations.None)]
        [MaxLength(2)]
        [Ep2XmlItem(Name = "CtlessChipAppVersNum")]
        public byte[] ContactlessChipApplicationVersionNumber { get; set; }

        /// <summary>
        /// Mandatory only when WhenKernel2 applies. It has no Ep2XmlItem attribute in this class.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenKernel2),
            Ep2ConditionCode.Mandatory,
            Direction.Any)]
        [ValidateEp2Container]
        public ContactlessConfigurationOptions ContactlessConfigurationOptions { get; set; }

        /// <summary>
        /// Non-nullable, so an unset value is 0 rather than null. The When classes read this value
        /// through IsKernel2(), which switches CVMList and ContactlessConfigurationOptions between
        /// required and not required.
        /// </summary>
        [Ep2ConditionCode(
            Ep2ConditionCode.Mandatory,
            Direction.Any,
            Deviations.None)]
        [Range(0, 99)]
        [Ep2XmlItem(Name = "CtlessKnlID")]
        public short ContactlessKernelId { get; set; }

        /// <summary>
        /// Setting this field to any non-null array, even an empty one, is what makes IsMagStripe
        /// true. That in turn makes ContactlessMagStripeIndicator mandatory and can make CVMList
        /// mandatory.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenMagstripe),
            Ep2ConditionCode.Mandatory,
            Direction.Any)]
        [MaxLength(2)]
        [Ep2XmlItem(Name = "CtlessMagAppVersNum")]
        public byte[] ContactlessMagStripeApplicationVersionNumber { get; set; }

        /// <summary>
        /// Required together with the magstripe version number, and limited to 0 or 1.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenMagstripe),
            Ep2ConditionCode.Mandatory,
            Direction.Any)]
        [Range(0, 1)]
        [Ep2XmlItem(Name = "CtlessMagStripeIndicator")]
        public short? ContactlessMagStripeIndicator { get; set; }

        /// <summary>
        /// Accepts three values, 0, 1 or 2, unlike the 0..1 flags elsewhere in the class.
        /// </summary>
        [Ep2ConditionCode(
            Ep2ConditionCode.Mandatory,
            Direction.Any,
            Deviations.None)]
        [Range(0, 2)]
        [Ep2XmlItem(Name = "CntryRestFlag")]
        public short? CountryRestrictionFlag { get; set; }

        [Ep2ConditionCode(
            Ep2ConditionCode.Optional,
            Direction.Any,
            Deviations.None)]
        [MaxLength(256)]
        [Ep2XmlItem(Name = "DefDDOL")]
        public byte[] DefaultDynamicDataAuthenticationDataObjectList { get; set; }

        [Ep2ConditionCode(
            Ep2ConditionCode.Optional,
            Direction.Any,
            Deviations.None)]
        [MaxLength(256)]
        [Ep2XmlItem(Name = "DefTDOL")]
        public byte[] DefaultTrxCertificateDataObjectList { get; set; }

        /// <summary>
        /// Range 0–999 covers a three-digit numeric currency code. Because the property is not
        /// nullable, a value is always present for validation.
        /// </summary>
        [Ep2ConditionCode(
            Ep2ConditionCode.Mandatory,
            Direction.Any,
            Deviations.None)]
        [Range(0, 999)]
        [Ep2XmlItem(Name = "DefTrxCurrC")]
        public short DefaultTrxCurrencyCode { get; set; }

        [Ep2ConditionCode(
            Ep2ConditionCode.Optional,
            Direction.Any,
            Deviations.None)]
        [Range(0, 9999)]
        [Ep2XmlItem(Name = "MctCC")]
        public short? MerchantCategoryCode { get; set; }

        [Ep2ConditionCode(
            Ep2ConditionCode.Optional,
            Direction.Any,
            Deviations.None)]
        [Range(0, 3)]
        [Ep2XmlItem(Name = "PANTrunc")]
        public short? PanTruncationFlag { get; set; }

        [Ep2ConditionCode(
            Ep2ConditionCode.Optional,
            Direction.Any,
            Deviations.None)]
        [Range(0, 3)]
        [Ep2XmlItem(Name = "PrepaidPrinting")]
        public short? PrepaidPrintingFlag { get; set; }

        /// <summary>
        /// TagMandatory with Direction.Out is the only such combination in this class; every other
        /// property uses Direction.Any.
        /// </summary>
        [Ep2ConditionCode(
            Ep2ConditionCode.TagMandatory,
            Direction.Out,
            Deviations.None)]
        [Range(0, 1)]
        [Ep2XmlItem(Name = "ProdRstrctg")]
        public short? ProductRestrictionFlag { get; set; }

        /// <summary>
        /// Serialised as a wrapper element "SetCBAmtRng" holding one "CBRng" element per range. The
        /// same outer/item naming pattern is used by the four mandatory lists that follow.
        /// </summary>
        [Ep2ConditionCode(
            Ep2ConditionCode.Optional,
            Direction.Any,
            Deviations.None)]
        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name = "SetCBAmtRng", ListItemXmlName = "CBRng")]
        public List<CashbackAmountRange> CashbackAmountRanges { get; set; }

        [Ep2ConditionCode(
            Ep2ConditionCode.Mandatory,
            Direction.Any,
            Deviations.None)]
        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        public List<CurrencyData> Currencies { get; set; }

        [Ep2ConditionCode(
            Ep2ConditionCode.Mandatory,
            Direction.Any,
            Deviations.None)]
        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name = "SetDfAuthAmt", ListItemXmlName = "DefAuthAmtCurr")]
        public List<DefaultAuthorisationAmount> DefaultAuthorisationAmounts { get; set; }

        [Ep2ConditionCode(
            Ep2ConditionCode.Mandatory,
            Direction.Any,
            Deviations.None)]
        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrmCtlessLim", ListItemXmlName = "TrmCtlessLimCurr")]
        public List<TerminalContactlessLimit> TerminalContactlessLimits { get; set; }

        [Ep2ConditionCode(
            Ep2ConditionCode.Mandatory,
            Direction.Any,
            Deviations.None)]
        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrxAmtRng", ListItemXmlName = "TrxRng")]
        public List<TransactionRange> TrxAmountRanges { get; set; }

        /// <summary>
        /// MinLength and MaxLength of 5 together require exactly 5 bytes. A 4-byte or 6-byte array
        /// fails, and the same rule applies to the denial and online action codes below.
        /// </summary>
        [Ep2ConditionCode(
            Ep2ConditionCode.Mandatory,
            Direction.Any,
            Deviations.None)]
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "TACDef")]
        public byte[] TerminalActionCodeDefault { get; set; }

        [Ep2ConditionCode(
            Ep2ConditionCode.Mandatory,
            Direction.Any,
            Deviations.None)]
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "TACDen")]
        public byte[] TerminalActionCodeDenial { get; set; }

        [Ep2ConditionCode(
            Ep2ConditionCode.Mandatory,
            Direction.Any,
            Deviations.None)]
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "TACOnl")]
        public byte[] TerminalActionCodeOnline { get; set; }

        /// <summary>
        /// At most 4 bytes, used for cashback transactions, while the next property holds the
        /// general qualifiers.
        /// </summary>
        [Ep2ConditionCode(
            Ep2ConditionCode.Optional,
            Direction.Any,
            Deviations.None)]
        [MaxLength(4)]
        [Ep2XmlItem(Name = "TrmCtlessTrxQualCB")]
        public byte[] TerminalContactlessTrxQualifiersForCashback { get; set; }

        [Ep2ConditionCode(
            Ep2ConditionCode.Optional,
            Direction.Any,
            Deviations.None)]
        [MaxLength(4)]
        [Ep2XmlItem(Name = "TrmCtlessTrxQual")]
        public byte[] TerminalContactlessTrxQualifiers { get; set; }

        /// <summary>
        /// Allows a single ASCII letter or digit; the '*' also lets an empty string through.
        /// </summary>
        [Ep2ConditionCode(
            Ep2ConditionCode.Mandatory,
            Direction.Any,
            Deviations.None)]
        [MaxLength(1)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2XmlItem(Name = "TCC")]
        public string TransactionCategoryCode { get; set; }

        /// <summary>
        /// Digits only, up to 32 characters, so separators such as '+', spaces or dashes are
        /// rejected.
        /// </summary>
        [Ep2ConditionCode(
            Ep2ConditionCode.Mandatory,
            Direction.Any,
            Deviations.None)]
        [MaxLength(32)]
        [RegularExpression("^[0-9]*$")]
        [Ep2XmlItem(Name = "VoicePhone")]
        public string VoiceRequestPhoneNumber { get; set; }

        /// <summary>
        /// Each excluded AID is written as its own "AID" element inside "ListExclAID". No
        /// per-element length limit is declared here, unlike the 16-byte cap on Aid.
        /// </summary>
        [Ep2ConditionCode(
            Ep2ConditionCode.Optional,
            Direction.Any,
            Deviations.None)]
        [Ep2XmlByteArrayListItem(Name = "ListExclAID", ListItemXmlName = "AID")]
        public List<byte[]> ListExcludedAids { get; set; }

        /// <summary>
        /// Makes a property mandatory whenever the configured application is magstripe, as decided
        /// by IsMagStripe.
        /// </summary>
        public class WhenMagstripe : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // For any other container type the condition reports false, so the attribute never
                // makes the property mandatory there.
                if (!(instance is TerminalContactlessApplicationConfigData))
                    return false;
                return IsMagStripe(instance as TerminalContactlessApplicationConfigData);
            }
        }
        /// <summary>
        /// Applies to magstripe applications that are not on kernel 2.
        /// </summary>
        public class WhenMagstripeAndNotKernel2 : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is TerminalContactlessApplicationConfigData))
                    return false;
                // && short-circuits, so the kernel id is checked only when IsMagStripe is already
                // true.
                return IsMagStripe(instance as TerminalContactlessApplicationConfigData) && !(instance as TerminalContactlessApplicationConfigData).ContactlessKernelId.IsKernel2();
            }
        }

        /// <summary>
        /// Applies when the kernel id is kernel 2, regardless of magstripe state.
        /// </summary>
        public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is TerminalContactlessApplicationConfigData))
                    return false;
                // Reads only ContactlessKernelId; no other property affects this condition.
                return (instance as TerminalContactlessApplicationConfigData).ContactlessKernelId.IsKernel2();
            }
        }

        /// <summary>
        /// Checks only for null, so an empty array still counts as magstripe.
        /// </summary>
        static bool IsMagStripe(TerminalContactlessApplicationConfigData configData)
        {
            return configData.ContactlessMagStripeApplicationVersionNumber != null;
        }
    }
}
