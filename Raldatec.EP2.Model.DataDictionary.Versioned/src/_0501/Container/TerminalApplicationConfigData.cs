/*
 * Holds one terminal application configuration record as a container whose properties carry their
 * XML element names, a mandatory/optional condition code and DataAnnotations limits. Some
 * properties are mandatory only under a condition, decided by the two nested IWhen classes. Both
 * classes classify the record by its CVM list: a list with at least one byte makes it a magstripe
 * application, and anything else makes it a chip application. The two tests are exact complements,
 * so for a record of this type exactly one of the conditional groups applies.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container
{
    [Ep2XmlItem(Name = "tacd")]
    public class TerminalApplicationConfigData : Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqTCDOL")]
        [MaxLength(128)]
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        [MaxLength(16)]
        public byte[] Aid { get; set; }

        /// <summary>
        /// The pattern accepts code points 0x00–0x7E and 0xA0–0xFF, rejecting 0x7F–0x9F and
        /// anything above 0xFF; the '|' inside the class is just a literal already in the first
        /// range. Because of '*' an empty label matches, and MaxLength counts characters, not
        /// encoded bytes.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppLabel")]
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string ApplicationLabel { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppPANPrtL")]
        [Range(0,99)]
        public Int16? ApplicationPanPrintingFormatLeft { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppPANPrtR")]
        [Range(0,99)]
        public Int16? ApplicationPanPrintingFormatRight { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppPrefName")]
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string ApplicationPreferredName { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppSelInd")]
        [Range(0,1)]
        public Int16? ApplicationSelectionIndicator { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxFctBits")]
        [MaxLength(2)]
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }

        /// <summary>
        /// Required only when the record counts as chip, that is when the CVM list is null or has
        /// zero bytes.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppVersNum")]
        [MaxLength(2)]
        public byte[] ApplicationVersionNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "BrandDom")]
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string BrandDomestic { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "Brand")]
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string Brand { get; set; }

        /// <summary>
        /// The magstripe condition reads this same property, so the mandatory rule applies only
        /// once the list already has at least one byte; a null or empty list makes the record chip
        /// instead.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenMagstripeApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CVMList")]
        [MaxLength(252)]
        public byte[] CardholderVerificationMethods { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CntryRestFlag")]
        [Range(0,2)]
        public Int16? CountryRestrictionFlag { get; set; }

        [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DefDDOL")]
        [MaxLength(256)]
        public byte[] DefaultDynamicDataAuthenticationDataObjectList { get; set; }

        [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DefTDOL")]
        [MaxLength(256)]
        public byte[] DefaultTrxCertificateDataObjectList { get; set; }

        /// <summary>
        /// Non-nullable, unlike most numeric fields here, so an unset value reads as 0, which lies
        /// inside the range and cannot be told apart from an explicit 0.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DefTrxCurrC")]
        [Range(0,999)]
        public Int16 DefaultTrxCurrencyCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "Fallback")]
        [Range(0,1)]
        public Int16? Fallback { get; set; }

        /// <summary>
        /// Each excluded AID is a raw byte array; the attribute names the list element ListExclAID
        /// and each entry AID. No per-entry length limit is declared here.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlByteArrayListItem(Name = "ListExclAID", ListItemXmlName="AID")]
        public List<byte[]> ListExcludedAids { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MaxTargPrct")]
        [Range(0,999)]
        public Int16? MaxTargetPercentageForRandomSelection { get; set; }

        /// <summary>
        /// Int16 tops out at 32767, so the 0–9999 range fits without overflow.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "MctCC")]
        [Range(0,9999)]
        public Int16? MerchantCategoryCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "OffPINSync")]
        [Range(0,1)]
        public Int16? OfflinePINSynchronisationFlag { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PANKeyInd")]
        [Range(0,1)]
        public Int16? PanKeyIndicator { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PANTrunc")]
        [Range(0,3)]
        public Int16? PanTruncationFlag { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PANVerMeth")]
        [Range(0,1)]
        public Int16? PanVerificationMethod { get; set; }

        [Ep2ConditionCode(typeof(WhenMagstripeApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "ProdRstrctg")]
        [Range(0,1)]
        public Int16? ProductRestrictionFlag { get; set; }

        /// <summary>
        /// This and the following four sets are lists of child containers, each given an outer XML
        /// name and a per-entry name, and each marked with ValidateEp2Container.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName="CurrData")]
        [ValidateEp2Container]
        public List<CurrencyData> Currencies { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetDfAuthAmt", ListItemXmlName="DefAuthAmtCurr")]
        [ValidateEp2Container]
        public List<DefaultAuthorisationAmount> DefaultAuthorisationAmounts { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrmFL", ListItemXmlName="TrmFLCurr")]
        [ValidateEp2Container]
        public List<TerminalFloorLimit> TerminalFloorLimits { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetThRandom", ListItemXmlName="ThCurr")]
        [ValidateEp2Container]
        public List<ThresholdRandomSelection> ThresholdRandomSelections { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrxAmtRng", ListItemXmlName="TrxRng")]
        [ValidateEp2Container]
        public List<TransactionRange> TrxAmountRanges { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TargRandom")]
        [Range(0,999)]
        public Int16? TargetPercentageForRandomSelection { get; set; }

        /// <summary>
        /// Also non-nullable, so a missing value defaults to 0, which is inside the 0–2 range.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TechChangeInd")]
        [Range(0,2)]
        public Int16 TechnologyChangeIndicator { get; set; }

        /// <summary>
        /// MinLength and MaxLength of 5 together require exactly 5 bytes; DataAnnotations length
        /// checks pass a null array, so presence is left to the condition code.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TACDef")]
        [MinLength(5)]
        [MaxLength(5)]
        public byte[] TerminalActionCodeDefault { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TACDen")]
        [MinLength(5)]
        [MaxLength(5)]
        public byte[] TerminalActionCodeDenial { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TACOnl")]
        [MinLength(5)]
        [MaxLength(5)]
        public byte[] TerminalActionCodeOnline { get; set; }

        /// <summary>
        /// At most one character, and the pattern allows only ASCII letters and digits; an empty
        /// string still matches.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TCC")]
        [MaxLength(1)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        public string TransactionCategoryCode { get; set; }

        /// <summary>
        /// Digits only, up to 32 of them, with no '+', spaces or separators allowed.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "VoicePhone")]
        [MaxLength(32)]
        [RegularExpression(@"^[0-9]*$")]
        public string VoiceRequestPhoneNumber { get; set; }

        /// <summary>
        /// Classifies by CVM list content: null gives false, zero bytes gives false, and for
        /// example a 10-byte list gives true.
        /// </summary>
        private static bool IsMagstripe(TerminalApplicationConfigData configData)
        {
            return configData.CardholderVerificationMethods != null && configData.CardholderVerificationMethods.Length > 0;
        }

        /// <summary>
        /// Defined as the negation of the magstripe test, so a record with no CVM list at all is
        /// treated as chip.
        /// </summary>
        private static bool IsChip(TerminalApplicationConfigData configData)
        {
            return !IsMagstripe(configData);
        }

        /// <summary>
        /// Condition object named in the chip-only attributes; it answers whether those mandatory
        /// rules apply to a given container.
        /// </summary>
        public class WhenChipApplication : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // Any other container type, and null, fails the type test and yields false, so the
                // chip-only rule does not apply to it.
                if (!(instance is TerminalApplicationConfigData))
                {
                    return false;
                }
                // The cast cannot fail here because the type test above already passed.
                return IsChip((TerminalApplicationConfigData) instance);
            }
        }
        /// <summary>
        /// Condition object named in the magstripe-only attributes, for the CVM list and the
        /// product restriction flag.
        /// </summary>
        public class WhenMagstripeApplication : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // Same type guard as the chip condition: a foreign container type or null never
                // counts as magstripe.
                if (!(instance is TerminalApplicationConfigData))
                {
                    return false;
                }
                // True only when the CVM list has at least one byte, mirroring the chip test.
                return IsMagstripe((TerminalApplicationConfigData) instance);
            }
        }
    }
}
