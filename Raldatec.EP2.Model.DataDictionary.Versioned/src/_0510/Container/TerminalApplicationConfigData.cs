using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    // These class comes straight from external document and there is nothing we can do about the size.
    // ReSharper disable once TooManyDeclarations

    /// <summary>
    /// The Terminal Application Configuration Data contains all information that
    /// a Terminal requests from the CPS during an EMV transaction.  
    /// In the current EP-2 specification this container is aggregated into
    /// The Terminal Application Configuration Data.  In future versions of the EP-2
    /// Specification, the Terminal Application Configuration Data will also aggregate
    /// additional data containers such as Terminal Characteristics data.
    /// </summary>
    [Ep2XmlItem(Name = "tacd")]
    public class TerminalApplicationConfigData : Ep2Container
    {
        /// <summary>
        /// Acquirer Transaction Certificate Data Object List Type
        /// </summary>
        [MaxLength(128)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqTCDOL")]
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

        /// <summary>
        /// This value uniquely identifies the application ID on an IC Card.  
        /// The AID consists of the Registered Application Provider Identifier 
        /// (RID, Value field of tag 4F) and the Proprietary Application 
        /// Identifier Extension (PIX, Value field of tag 4F).
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Application label (optional for chip based transactions).
        /// </summary>
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppLabel")]
        public string ApplicationLabel { get; set; }

        /// <summary>
        /// Number of leftmost PAN digits to display on receipt.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppPANPrtL")]
        public short? ApplicationPanPrintingFormatLeft { get; set; }

        /// <summary>
        /// Number of rightmost PAN digits to display on receipt.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppPANPrtR")]
        public short? ApplicationPanPrintingFormatRight { get; set; }

        /// <summary>
        /// This is optional for chip cards, for use on the terminal if upcased
        /// Application Label is incorrectly encoded.  It is the same as Application Label.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppPrefName")]
        public string ApplicationPreferredName { get; set; }

        /// <summary>
        /// Application Selection Indicator.
        /// Terminal must perform partial name selection and display application options.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppSelInd")]
        public short? ApplicationSelectionIndicator { get; set; }

        /// <summary>
        /// Transaction functions supported. 
        /// Note: Before transmitting the data element, 
        /// the SET marshaling code rearranges the bits so the LSB is the byte’s MSB.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxFctBits")]
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }

        /// <summary>
        /// A two-byte value that identifies a specific application version.            
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppVersNum")]
        public byte[] ApplicationVersionNumber { get; set; }

        /// <summary>
        /// Brand Tag Length. Total length of this Terminal Application's current brand string.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }

        /// <summary>
        /// Brand Tag Length. Total length of this Terminal Application's current brand string.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }

        /// <summary>
        /// Cardholder Verification Methods (CVM) supported by this Terminal Application.
        /// </summary>
        [MaxLength(252)]
        [Ep2ConditionCode(typeof(WhenMagstripeApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CVMList")]
        public byte[] CardholderVerificationMethods { get; set; }

        /// <summary>
        /// Country Restriction Flag. Enables or disables merchant restrictions at a specific country level.
        /// If flag is 1, a merchant can be allowed to select countries to process transactions from.
        /// Eg. Specifying a string of country codes to Allow or Deny processing transactions from.
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CntryRestFlag")]
        public short? CountryRestrictionFlag { get; set; }

        /// <summary>
        /// Default Dynamic Data Authentication Data Object List. Used by Types 05 and 07 Terminals.
        /// </summary>
        [MaxLength(256)]
        [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DefDDOL")]
        public byte[] DefaultDynamicDataAuthenticationDataObjectList { get; set; }

        /// <summary>
        /// Default Transaction Certificate Data Object List. Used by Types 05 and 07 Terminals.
        /// </summary>
        [MaxLength(256)]
        [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DefTDOL")]
        public byte[] DefaultTrxCertificateDataObjectList { get; set; }

        /// <summary>
        /// Default Currency Code for unspecified currency code. 
        /// '999' is the only possible value at this time.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DefTrxCurrC")]
        public short DefaultTrxCurrencyCode { get; set; }

        /// <summary>
        /// Fallback transaction flag. Currently set to zero.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "Fallback")]
        public short? Fallback { get; set; }

        /// <summary>
        /// List of excluded AIDs.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlByteArrayListItem(Name = "ListExclAID", ListItemXmlName = "AID")]
        public List<byte[]> ListExcludedAids { get; set; }

        /// <summary>
        /// Highest Valid value for Terminal Transaction Quailifiers.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MaxTargPrct")]
        public short? MaxTargetPercentageForRandomSelection { get; set; }

        /// <summary>
        /// Merchant Category Code. Cannot be set lower for downstream CPS's.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "MctCC")]
        public short? MerchantCategoryCode { get; set; }

        /// <summary>
        /// Offline PIN Synchronization flag.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "OffPINSync")]
        public short? OfflinePINSynchronisationFlag { get; set; }

        /// <summary>
        /// PAN Key Index field.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PANKeyInd")]
        public short? PanKeyIndicator { get; set; }

        /// <summary>
        /// Format of the PAN on the terminal. 
        /// It cannot be changed by credit-host systems. Currently set to zero.
        /// </summary>
        [Range(0, 3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PANTrunc")]
        public short? PanTruncationFlag { get; set; }

        /// <summary>
        /// PAN Verification Method Flag. Currently set to zero.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PANVerMeth")]
        public short? PanVerificationMethod { get; set; }

        /// <summary>
        /// Product Restriction Flag. Enables or disables merchant restrictions at a product level.
        /// If flag is 1, a merchant can be allowed to select products to process transactions from.
        /// eg  Specifying a string of product codes to Allow or Deny.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(typeof(WhenMagstripeApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "ProdRstrctg")]
        public short? ProductRestrictionFlag { get; set; }

        /// <summary>
        /// List of Currency Data Elements.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        public List<CurrencyData> Currencies { get; set; }

        /// <summary>
        /// List of Default Authorization Amounts by currency.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetDfAuthAmt", ListItemXmlName = "DefAuthAmtCurr")]
        public List<DefaultAuthorisationAmount> DefaultAuthorisationAmounts { get; set; }

        /// <summary>
        /// List of Terminal Floor Limits.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrmFL", ListItemXmlName = "TrmFLCurr")]
        public List<TerminalFloorLimit> TerminalFloorLimits { get; set; }

        /// <summary>
        /// List of Threshold Random Selections by currency.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetThRandom", ListItemXmlName = "ThCurr")]
        public List<ThresholdRandomSelection> ThresholdRandomSelections { get; set; }

        /// <summary>
        /// List of Transaction Ranges, by currency.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrxAmtRng", ListItemXmlName = "TrxRng")]
        public List<TransactionRange> TrxAmountRanges { get; set; }

        /// <summary>
        /// Target Percentage to be used for Biased Random Selection.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TargRandom")]
        public short? TargetPercentageForRandomSelection { get; set; }

        /// <summary>
        /// Technology Change Indicator. Currently set to zero.
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TechChangeInd")]
        public short TechnologyChangeIndicator { get; set; }

        /// <summary>
        /// TACs are composed of:
        /// Verification results, byte 1, and
        /// Issuer actions, byte 2 and byte 3.
        /// EP2 assumes that the merchant may not put faith in any value
        /// given to it by the terminal.  So regardless of what the terminal
        /// puts in these fields, the CPS will use what it thinks the correct
        /// value is.  TAC fields are also Issuer Configurable in the Terminal
        /// Applications records on the Host, so they are included in this form
        /// even though the terminal will override them.
        /// The TAC Default bitmap is used to declaim coverage for
        /// all fields which are not set for the card under test.
        /// </summary>
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TACDef")]
        public byte[] TerminalActionCodeDefault { get; set; }

        /// <summary>
        /// TACs are composed of:
        /// Verification results, byte 1, and
        /// Issuer actions, byte 2 and byte 3.
        /// EP2 assumes that the merchant may not put faith in any value
        /// given to it by the terminal.  So regardless of what the terminal
        /// puts in these fields, the CPS will use what it thinks the correct
        /// value is.  TAC fields are also Issuer Configurable in the Terminal
        /// Applications records on the Host, so they are included in this form
        /// even though the terminal will override them.
        /// The TAC Denial bitmap is used to cover all transactions that result
        /// in a TC or an AAR (No Advice) from the card under test.
        /// </summary>
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TACDen")]
        public byte[] TerminalActionCodeDenial { get; set; }

        /// <summary>
        /// TACs are composed of:
        /// Verification results, byte 1, and
        /// Issuer actions, byte 2 and byte 3.
        /// EP2 assumes that the merchant may not put faith in any value
        /// given to it by the terminal.  So regardless of what the terminal
        /// puts in these fields, the CPS will use what it thinks the correct
        /// value is.  TAC fields are also Issuer Configurable in the Terminal
        /// Applications records on the Host, so they are included in this form
        /// even though the terminal will override them. The TAC Online bitmap
        /// is used to cover all transactions that result in an ARQC from the
        /// card under test.
        /// </summary>
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TACOnl")]
        public byte[] TerminalActionCodeOnline { get; set; }

        /// <summary>
        /// Allows merchants to report varying amounts of information to card issuers.
        /// The categories, which are letters (A,B,C,...,Z), can be nonsequential.
        /// The overriding TCC is returned to the CPS from the support site.
        /// Back end sets this value based on the Merchant Category Code and Transaction Amount.
        /// The merchant  can set this to a lower value but not a higher value.
        /// </summary>
        [MaxLength(1)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TCC")]
        public string TransactionCategoryCode { get; set; }

        /// <summary>
        /// Telephone number for voice authorization.
        /// </summary>
        [MaxLength(32)]
        [RegularExpression("^[0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "VoicePhone")]
        public string VoiceRequestPhoneNumber { get; set; }

        /// <summary>
        /// An application counts as magnetic-stripe only when its CVM list holds at least one byte.
        /// A null list and an empty array both count as chip. ProductRestrictionFlag and
        /// CardholderVerificationMethods are conditioned on this test, so the CVM list is mandatory
        /// only once it is already non-empty. Clearing the list, or setting it to an empty array,
        /// moves the instance to the chip side. The chip-conditioned fields
        /// (ApplicationVersionNumber, DefaultDynamicDataAuthenticationDataObjectList,
        /// DefaultTrxCertificateDataObjectList) then come under their Mandatory rule. Any change to
        /// this test moves fields between the two sets of conditions.
        /// </summary>
        private static bool IsMagstripe(TerminalApplicationConfigData configData) => configData.CardholderVerificationMethods != null &&
                                                                                     configData.CardholderVerificationMethods.Length > 0;

        /// <summary>
        /// Chip is defined as the exact complement of magnetic-stripe, so every instance of this
        /// class falls into exactly one of the two groups. A config can never be both, and it can
        /// never be neither. If a third kind of application needs its own conditions, this line
        /// must stop being a plain negation. Otherwise the new kind would be counted as chip.
        /// </summary>
        private static bool IsChip(TerminalApplicationConfigData configData) => !IsMagstripe(configData);

        /// <summary>
        /// Determines whether this object is in fact an chip application config data element.
        /// </summary>
        public class WhenChipApplication : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Determines whether this object is in fact an chip application config data element.
            /// </summary>
            /// <param name="instance">The instance that shall be examined.</param>
            /// <returns>True, if the application config data is a chip application config data, false otherwise.</returns>
            public bool DoesApply(Ep2Container instance)
            {
                // The type pattern matches only a non-null TerminalApplicationConfigData. A null
                // instance, or any other Ep2Container, skips this branch. Because
                // WhenChipApplication is declared inside this class, it can call the private
                // static IsChip.
                if (instance is TerminalApplicationConfigData applicationConfigData)
                {
                    // The answer depends only on the current CVM list. It is read again on each
                    // call, so it follows any change made to the object after it was built.
                    return IsChip(applicationConfigData);
                }

                // Any instance that is not a TerminalApplicationConfigData, including null, is
                // reported as not applying. The condition never throws for an unexpected container
                // type. A field that uses this condition would see it as not applying on such an
                // instance.
                return false;
            }
        }

        /// <summary>
        /// Determines whether this object is in fact an magstripe application config data element.
        /// </summary>
        public class WhenMagstripeApplication : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Determines whether this object is in fact an magstripe application config data element.
            /// </summary>
            /// <param name="instance">The instance that shall be examined.</param>
            /// <returns>True, if the application config data is a magstripe application config data, false otherwise.</returns>
            public bool DoesApply(Ep2Container instance)
            {
                // The same type pattern as in WhenChipApplication is used here. Null and foreign
                // container types fall through to the final return.
                if (instance is TerminalApplicationConfigData applicationConfigData)
                {
                    // The result comes from IsMagstripe, so a null or empty CVM list gives false.
                    // This keeps the magnetic-stripe-only fields out of the Mandatory rule for
                    // chip configs.
                    return IsMagstripe(applicationConfigData);
                }

                // For a non-matching or null instance, both conditions return false. Here, unlike
                // the chip case, the two results are not complements of each other.
                return false;
            }
        }
    }
}
