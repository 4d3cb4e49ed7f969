/*
 * Holds one brand's contactless application settings as a data container. Each property carries
 * DataAnnotations limits on length, range or characters, an Ep2ConditionCode presence rule and,
 * for most properties, an Ep2XmlItem or list element name. A few presence rules depend on other
 * properties of the same instance. Those rules are handed to the nested IWhen classes: a
 * configuration counts as magstripe when ContactlessMagStripeApplicationVersionNumber is set, and
 * as kernel 2 when ContactlessKernelId.IsKernel2() returns true. Nested container lists are marked
 * with ValidateEp2Container.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.Common;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    /// <summary>
    /// Terminal Contactless Application Config Data:
    ///  This container provides additional configuration parameters that allow the terminal to be customized for each brand/application it supports. Each instance of this container holds the an individual brands configuration data.
    /// </summary>
    [Ep2XmlItem(Name = "tcacd")]
    public class TerminalContactlessApplicationConfigData : Ep2Container
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the TerminalContactlessApplicationConfigData class.
        /// </summary>
        public TerminalContactlessApplicationConfigData()
        { }
        /// <summary>
        /// MaxLength on a byte array counts bytes, so this list may hold at most 128 bytes.
        /// DataAnnotations' MaxLength accepts null, so whether the value must be present is
        /// expressed only by the condition code.
        /// </summary>
        [MaxLength(128), Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqTCDOL")]
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

        /// <summary>
        /// The range 0 to 999999999999 allows at most twelve decimal digits, which is why a long is
        /// used. The value is nullable so that this optional item can be absent.
        /// </summary>
        [Range(0L, 999999999999L), Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        public long? ApplicationConfigurationVersion { get; set; }

        [MaxLength(16), Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// The character class accepts U+0000–U+007E and U+00A0–U+00FF. It rejects DEL,
        /// U+0080–U+009F and anything above U+00FF. For example, "Café" passes because é is U+00E9,
        /// while "€" (U+20AC) fails. The length limit is 16 characters.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AppLabel")]
        public string ApplicationLabel { get; set; }

        /// <summary>
        /// Range(int, int) checks for a value from 0 to 99. Because the property is a nullable
        /// short, null passes the range check, and presence is governed by the condition code.
        /// </summary>
        [Range(0x00, 99), Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AppPANPrtL")]
        public short? ApplicationPanPrintingFormatLeft { get; set; }

        [Range(0x00, 99), Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AppPANPrtR")]
        public short? ApplicationPanPrintingFormatRight { get; set; }

        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AppPrefName")]
        public string ApplicationPreferredName { get; set; }

        /// <summary>
        /// The value is limited to 0 or 1, so it acts as a flag.
        /// </summary>
        [Range(0x00, 1), Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AppSelInd")]
        public short? ApplicationSelectionIndicator { get; set; }

        [MaxLength(6), Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxFctBits")]
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }

        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }

        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }

        /// <summary>
        /// This item is mandatory only through WhenMagstripeAndNotKernel2. That means it is
        /// required when the magstripe version number is set and the kernel id is not kernel 2. It
        /// may hold up to 252 bytes.
        /// </summary>
        [MaxLength(252)]
        [Ep2ConditionCode(typeof(WhenMagstripeAndNotKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CVMList")]
        public byte[] CardholderVerificationMethods { get; set; }

        [Range(0x00, 1), Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CBOnlineFlag")]
        public short? CashbackOnlineFlag { get; set; }

        [MaxLength(2), Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessChipAppVersNum")]
        public byte[] ContactlessChipApplicationVersionNumber { get; set; }

        /// <summary>
        /// This property has no Ep2XmlItem name, unlike its neighbours. It is mandatory only when
        /// WhenKernel2 finds that ContactlessKernelId is kernel 2. ValidateEp2Container marks the
        /// nested container for validation.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        public ContactlessConfigurationOptions ContactlessConfigurationOptions { get; set; }

        /// <summary>
        /// This value decides two conditional rules: WhenKernel2 for
        /// ContactlessConfigurationOptions and WhenMagstripeAndNotKernel2 for
        /// CardholderVerificationMethods. At most 3 bytes are allowed.
        /// </summary>
        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessKnlID")]
        public byte[] ContactlessKernelId { get; set; }

        /// <summary>
        /// Whether this property is non-null is what IsMagStripe tests. Setting it switches on the
        /// WhenMagstripe rules for itself and for ContactlessMagStripeIndicator, and it also feeds
        /// the CardholderVerificationMethods rule.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(typeof(WhenMagstripe), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessMagAppVersNum")]
        public byte[] ContactlessMagStripeApplicationVersionNumber { get; set; }

        [Range(0x00, 1)]
        [Ep2ConditionCode(typeof(WhenMagstripe), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessMagStripeIndicator")]
        public short? ContactlessMagStripeIndicator { get; set; }

        /// <summary>
        /// Unlike the 0/1 flags, this allows three values: 0, 1 or 2.
        /// </summary>
        [Range(0x00, 2), Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CntryRestFlag")]
        public short? CountryRestrictionFlag { get; set; }

        [MaxLength(256), Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "DefDDOL")]
        public byte[] DefaultDynamicDataAuthenticationDataObjectList { get; set; }

        [MaxLength(256), Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "DefTDOL")]
        public byte[] DefaultTrxCertificateDataObjectList { get; set; }

        /// <summary>
        /// This is a non-nullable short, so it always holds a value; a new instance starts at 0.
        /// The range 0–999 permits a three-digit code.
        /// </summary>
        [Range(0x00, 999), Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "DefTrxCurrC")]
        public short DefaultTrxCurrencyCode { get; set; }

        [Range(0x00, 1), Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ForcedSigPrintingLineFlag")]
        public short? ForcedSignaturePrintingLineFlag { get; set; }

        /// <summary>
        /// The range 0–9999 allows four digits, which still fits in a short (maximum 32767).
        /// </summary>
        [Range(0x00, 9999), Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "MctCC")]
        public short? MerchantCategoryCode { get; set; }

        [Range(0x00, 3), Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "PANTrunc")]
        public short? PanTruncationFlag { get; set; }

        [Range(0x00, 1), Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "PartialApprovalCap")]
        public short? PartialApprovalCapability { get; set; }

        [Range(0x00, 3), Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "PrepaidPrinting")]
        public short? PrepaidPrintingFlag { get; set; }
		
        /// <summary>
        /// The Direction.Out argument limits the TagMandatory rule to the outgoing direction. The
        /// value itself must be 0 or 1.
        /// </summary>
        [Range(0x00, 1), Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Out)]
        [Ep2XmlItem(Name = "ProdRstrctg")]
        public short? ProductRestrictionFlag { get; set; }

        /// <summary>
        /// These ranges are written as a SetCBAmtRng element holding one CBRng element per entry.
        /// Each entry is a container marked for validation.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCBAmtRng", ListItemXmlName = "CBRng")]
        public List<CashbackAmountRange> CashbackAmountRanges { get; set; }

        /// <summary>
        /// The currencies are listed under SetCurrC, one CurrData element each, and the list is
        /// mandatory.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        public List<CurrencyData> Currencies { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlEp2ContainerListItem(Name = "SetDfAuthAmt", ListItemXmlName = "DefAuthAmtCurr")]
        public List<DefaultAuthorisationAmount> DefaultAuthorisationAmounts { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrmCtlessLim", ListItemXmlName = "TrmCtlessLimCurr")]
        public List<TerminalContactlessLimit> TerminalContactlessLimits { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrxAmtRng", ListItemXmlName = "TrxRng")]
        public List<TransactionRange> TrxAmountRanges { get; set; }

        /// <summary>
        /// Pairing MinLength(5) with MaxLength(5) requires exactly five bytes when a value is
        /// given. The same pattern is used for the denial and online action codes below.
        /// </summary>
        [MinLength(5), MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TACDef")]
        public byte[] TerminalActionCodeDefault { get; set; }

        [MinLength(5), MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TACDen")]
        public byte[] TerminalActionCodeDenial { get; set; }

        [MinLength(5), MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TACOnl")]
        public byte[] TerminalActionCodeOnline { get; set; }

        /// <summary>
        /// At most 4 bytes are allowed, and the item is optional. It sits beside the non-cashback
        /// qualifiers that follow.
        /// </summary>
        [MaxLength(4), Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrmCtlessTrxQualCB")]
        public byte[] TerminalContactlessTrxQualifiersForCashback { get; set; }

        [MaxLength(4), Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrmCtlessTrxQual")]
        public byte[] TerminalContactlessTrxQualifiers { get; set; }

        /// <summary>
        /// The code is a single ASCII letter or digit. An empty string still satisfies both the
        /// pattern and MaxLength.
        /// </summary>
        [MaxLength(1)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TCC")]
        public string TransactionCategoryCode { get; set; }

        /// <summary>
        /// Only ASCII digits are allowed, up to 32 of them. Separators such as spaces or '+' are
        /// rejected by the pattern.
        /// </summary>
        [MaxLength(32)]
        [RegularExpression("^[0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "VoicePhone")]
        public string VoiceRequestPhoneNumber { get; set; }
        #endregion

        #region Conditional Coding Helper Classes

        /// <summary>
        /// The test checks only for presence, not content, so even an empty array marks the
        /// configuration as magstripe.
        /// </summary>
        private static bool IsMagStripe(TerminalContactlessApplicationConfigData configData)
        {
            return configData.ContactlessMagStripeApplicationVersionNumber != null;
        }

        public class WhenMagstripe : Ep2ConditionCodeAttribute.IWhen
        {
            #region IWhen Interface Implementation
            /// <summary>
            /// When the condition is given any other container type, it returns false instead of
            /// throwing, so the rule does not apply.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is TerminalContactlessApplicationConfigData))
                {
                    return false;
                }
                // The cast cannot fail here, because the type check above has already passed.
                return IsMagStripe((TerminalContactlessApplicationConfigData)instance);
            }
            #endregion
        }

        public class WhenMagstripeAndNotKernel2 : Ep2ConditionCodeAttribute.IWhen
        {
            #region IWhen Interface Implementation
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is TerminalContactlessApplicationConfigData))
                {
                    return false;
                }
                // Because && short-circuits, IsKernel2 is called only once magstripe is
                // established. For example, with the version number set and a kernel id that is
                // not kernel 2, this returns true and CVMList becomes mandatory. With a kernel 2
                // id, it returns false.
                return IsMagStripe((TerminalContactlessApplicationConfigData)instance)
                        && !((TerminalContactlessApplicationConfigData)instance).ContactlessKernelId.IsKernel2();
            }
            #endregion
        }

        public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
        {
            #region IWhen Interface Implementation
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is TerminalContactlessApplicationConfigData))
                {
                    return false;
                }
                // Unlike the other two conditions, this one ignores magstripe status and depends
                // on the kernel id alone.
                return ((TerminalContactlessApplicationConfigData)instance).ContactlessKernelId.IsKernel2();
            }
            #endregion
        }

        #endregion
    }
}
