using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    /// <summary>
    /// This container contains generic terminal transaction information that is relevant
    /// for the authorisation of a transaction. For compatibility reasons, this container contains
    /// all data objects which could theoretically be relevant for all terminals being ever designed, even if
    /// this leads to some of the items in the container not being relevant for a certain terminal that does
    /// NOT support a certain feature at all, e.g. if a terminal has no cash dispenser, the
    /// cash-advance online flag will be irrelevant. However, if the transaction is to be costed, even such data
    /// objects may be relevant for the purpose of determining costing rules as intended by the acquirer.
    /// </summary>
    [Ep2XmlItem(Name = "tacd")]
    public class TerminalApplicationConfigData : Ep2Container
    {
        /// <summary>
        /// If the card returns its own terminal transaction certificate data object expression (TDOL),
        /// it will be used instead of this parameter.
        /// Example: All the tags relevant to the authorisation request, will likely be configured here.
        /// According to the EMV specifications, it is however mandatory, that certain tags are contained in the
        /// data selected for a transaction certificate, to be able to fully constitute its verification value.
        /// For Visa Leg#2 payWave for example, this parameter is mandatory and must at least contain tags
        /// 9F02, 9F03, 9F1A, 95, 5F2A, 9A, 9C, 9F37.
        /// </summary>
        [MaxLength(128)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqTCDOL")]
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

        /// <summary>
        /// This parameter defines the version of the application configuration data file.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        public long? ApplicationConfigurationVersion { get; set; }

        /// <summary>
        /// This data item uniquely identifies an application according to the ISO/IEC 7816-5
        /// standard.
        /// Common AIDs:
        /// Visa (debit/credit): A0000000031010
        /// Maestro: A0000000043060
        /// MasterCard (credit): A0000000041010
        /// MasterCard (debit): A0000000042203
        /// Visa Electron: A0000000032010
        /// American Express: A00000002501
        /// US debit PIN-preferring AID: A0000002771010
        /// US debit signature-preferring AID: A0000002771020
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// This data item contains the string identifying the application in the card (tag 50)
        /// as a character string in ISO/IEC 8859-1:1987 or ISO/IEC 8859-15:1999.
        /// Example: Internaltional Debit/Credit, Maestro, V PAY, Pulse Debit, NYCE Debit Networks, ...
        /// </summary>
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppLabel")]
        public string ApplicationLabel { get; set; }

        /// <summary>
        /// This data item contains the length of the left-hand side of the primary account number (PAN) to
        /// be displayed on a receipt, according the EP-2 printing and display requirements.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppPANPrtL")]
        public short? ApplicationPanPrintingFormatLeft { get; set; }

        /// <summary>
        /// This data item contains the length of the right-hand side of the primary account
        /// number (PAN) to be displayed on a receipt, according EP-2 printing and display requirements.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppPANPrtR")]
        public short? ApplicationPanPrintingFormatRight { get; set; }

        /// <summary>
        /// This data item contains the preferred mnemonic (tag 9F12) associated with the AID as
        /// character string in ISO/IEC 8859-1:1987 or ISO/IEC 8859-15:1999, if such a string is defined
        /// in the EMV tool to display in order to support multiple applications per terminal application where
        /// customer selection is preferred over automatic application selection.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppPrefName")]
        public string ApplicationPreferredName { get; set; }

        /// <summary>
        /// This data item indicates whether an application identified by its AID tag found in the
        /// card, requires an exact match (selection indicator = 0) or not (selection indicator = 1).
        /// It corresponds with the selection indicator (tag 9F29) of the application to be selected.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppSelInd")]
        public short? ApplicationSelectionIndicator { get; set; }

        /// <summary>
        /// This parameter controls if the target percentage threshold function should be used.
        /// Example: Bit7: Merchant forced transaction online, Bit6: Voice referral,
        /// Bit5: Cash advance, Bit4: Model 2, Bit3: Exception file, Bit2: Split manual cash, etc.
        /// Bits can be b: 1, b: 0 or x: don't care.
        /// </summary>
        [MaxLength(6)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxFctBits")]
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }

        /// <summary>
        /// Supported application version, the maximum number of elements shall be 2.
        /// Example: 8002 or 02 0002
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppVersNum")]
        public byte[] ApplicationVersionNumber { get; set; }

        /// <summary>
        /// Returned by SELECT AID of an application, supporting domestic card (mag stripe) payment
        /// acceptance, facilitates global choice and SDAD processing for Brazil.
        /// </summary>
        [Range(0, 9)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ASRPDSupportFlag")]
        public short? AsrpDataSupportedFlag { get; set; }

        /// <summary>
        /// Card brand name for domestic card on mag stripe (German Girocard).
        /// </summary>
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }

        /// <summary>
        /// Card brand name for the protocol/AID, only meaning full if supporting US
        /// Common Debit.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }

        /// <summary>
        /// Indicates if cash advance always takes place online even if the offline data authentication,
        /// risk management indicates offline processing is possible.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CashAdvanceOnlineFlag")]
        public short? CashAdvanceOnlineFlag { get; set; }

        /// <summary>
        /// This data item contains a list of BCD-encoded pairs of card verification methods (CVMs)
        /// with codes. It applies only to mag stripe applications supporting on-line
        /// PIN-bypass CVMs.
        /// </summary>
        [MaxLength(252)]
        [Ep2ConditionCode(typeof(WhenMagstripeApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CVMList")]
        public byte[] CardholderVerificationMethods { get; set; }

        /// <summary>
        /// This parameter indicates whether a cashback function always goes online if the transaction amount
        /// is greater than zero or the accumulated amount over a period, that might be configured.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CBOnlineFlag")]
        public short? CashbackOnlineFlag { get; set; }

        /// <summary>
        /// Settlement country restriction proprietary, number of bits: max 16 (upper limit 2 octets).
        /// Example: b1: always approve it is a domestic card, ... .
        /// If no settlement country restriction is defined, this tag must be absent.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CntryRestBits")]
        public byte[] CountryRestrictionBitmap { get; set; }

        /// <summary>
        /// If the card returns its own DDOL, dynamic signature verification may be supported; if not available
        /// or instructed by another signature verification method, this parameter will apply. If it is not
        /// available in the card and not used for other verification methods, a default DDOL shall be available
        /// for possible authentication requirements.
        /// AAC: default: 9F0206, CAP issuer certificate, CAN: 9F37
        /// </summary>
        [MaxLength(256)]
        [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DefDDOL")]
        public byte[] DefaultDynamicDataAuthenticationDataObjectList { get; set; }

        /// <summary>
        /// If the card returns a transaction certificate data object expression (TDOL), it will
        /// be used instead of this TDOL. This data object list is used by the terminal application to build the second generate application
        /// cryptogram (GCA) command.
        /// </summary>
        [MaxLength(256)]
        [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DefTDOL")]
        public byte[] DefaultTrxCertificateDataObjectList { get; set; }

        /// <summary>
        /// Identifies the transaction currency according to ISO/IEC 4217 in a three digit consisting
        /// of three BCD encoded digits. This code takes the same value as tag 5F2A.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DefTrxCurrC")]
        public short DefaultTrxCurrencyCode { get; set; }

        /// <summary>
        /// Indicates if fallback processing is allowed when the terminal cannot process the chip.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "Fallback")]
        public short? Fallback { get; set; }

        /// <summary>
        /// This parameter indicates whether a signature printing line is to be forced to be printed.
        /// 0: no forced printing, 1: always force signature printing, ...
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ForcedSigPrintingLineFlag")]
        public short? ForcedSignaturePrintingLineFlag { get; set; }

        /// <summary>
        /// Set to 1: EMV (mag stripe mode only!) installment payments, 'card recognised' allows
        /// n credit card company's names, EMV install file describes characteristic, ...
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "InstallmentCap")]
        public short? InstallmentCapability { get; set; }

        /// <summary>
        /// Contains a list of BCD-encoded AIDs, that are excluded from selection.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlByteArrayListItem(Name = "ListExclAID", ListItemXmlName = "AID")]
        public List<byte[]> ListExcludedAids { get; set; }

        /// <summary>
        /// Default language to print on receipt to accompany an EMV transaction.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public MagneticStripeLanguage MagneticStripeLanguage { get; set; }

        /// <summary>
        /// May be a pre-defined or derived by a proprietary method. This parameter is used in the target percentage
        /// function for random selection of transactions of the transaction certificate action type (Visa action Type 9 and MasterCard action type 2), ...
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MaxTargPrct")]
        public short? MaxTargetPercentageForRandomSelection { get; set; }

        /// <summary>
        /// Merchant category code.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "MctCC")]
        public short? MerchantCategoryCode { get; set; }

        /// <summary>
        /// Set to 0: partial approvals are not supported.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PartialApprovalCap")]
        public short? PartialApprovalCapability { get; set; }

        /// <summary>
        /// Returned by SELECT AID of an application, field supporting EMV chip payment
        /// scheme provider certificate extraction.
        /// Identifies the scheme provider certification authority public key by the certification authority
        /// public key index (tag 9F22) contained in the certification authority certificate (tag 8F)
        /// being able to properly sort multiple certification authority services received from different payment
        /// scheme providers per application.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PANKeyInd")]
        public short? PanKeyIndicator { get; set; }

        /// <summary>
        /// Different indications and values may be used, 0: no truncation, 3 spaces.
        /// </summary>
        [Range(0, 3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PANTrunc")]
        public short? PanTruncationFlag { get; set; }

        /// <summary>
        /// Offline PIN verification might be supported, if so, when the PIN encryption public key is used, the EMV security rules
        /// must be observed for certificate servicing and/or interaction with other verifications.
        /// Example: 0: indicates that a minimum security certification is required, 1: mutual cross check
        /// must be done with Issuer Public Key verification, ...
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PANVerMeth")]
        public short? PanVerificationMethod { get; set; }

        /// <summary>
        /// This parameter is to print prepaid transaction status. Example: 0: do not print
        /// balance, 1: print balance, ...
        /// </summary>
        [Range(0, 3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PrepaidPrinting")]
        public short? PrepaidPrintingFlag { get; set; }

        /// <summary>
        /// Indicates an EMV application product restriction may exist. For mag stripe restrictions, tag 5F30
        /// must not be used and the tags 9F28, 9F35 shall be used. For chip applications, the flag product restriction shall be 1 only if
        /// tag 5F30 is returned by the card and other tags shall not be used, except if configured by an EMV tool.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(typeof(WhenMagstripeApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "ProdRstrctg")]
        public short? ProductRestrictionFlag { get; set; }

        /// <summary>
        /// Cashback amount ranges per currency.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenCashbackApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCBAmtRng", ListItemXmlName = "CBRng")]
        public List<CashbackAmountRange> CashbackAmountRanges { get; set; }

        /// <summary>
        /// The parameters for the different currencies.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        public List<CurrencyData> Currencies { get; set; }

        /// <summary>
        /// Default Authorisation Amounts in accordance to transaction currencies.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetDfAuthAmt", ListItemXmlName = "DefAuthAmtCurr")]
        public List<DefaultAuthorisationAmount> DefaultAuthorisationAmounts { get; set; }

        /// <summary>
        /// Supported Application Specific Relevant Transaction Data (ASRPD).
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetSupportedASRPD", ListItemXmlName = "SupportedASRPD")]
        public List<SupportedAsrpData> SupportedAsrpData { get; set; }

        /// <summary>
        /// This parameter is used by the terminal where a threshold of an offline transaction
        /// is exceeded and has to go online.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrmFL", ListItemXmlName = "TrmFLCurr")]
        public List<TerminalFloorLimit> TerminalFloorLimits { get; set; }

        /// <summary>
        /// This parameter (also called random selection) is used by the terminal in order to randomly select offline transactions
        /// for going online by using the target percentage threshold function.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetThRandom", ListItemXmlName = "ThCurr")]
        public List<ThresholdRandomSelection> ThresholdRandomSelections { get; set; }

        /// <summary>
        /// Transaction amount ranges per currency.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrxAmtRng", ListItemXmlName = "TrxRng")]
        public List<TransactionRange> TrxAmountRanges { get; set; }

        /// <summary>
        /// This parameter is used in the target percentage threshold function method for consumer threshold determination,
        /// that is also or primarily used by MasterCard maestro cards. This parameter should be used to determine the target
        /// percent for eligible transactions, that the terminal selects for online authorisation random
        /// selection during terminal risk management.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TargRandom")]
        public short? TargetPercentageForRandomSelection { get; set; }

        /// <summary>
        /// Acquirer accepts implicit selection in the event of an application mismatch.
        /// Example: 0: no technology changing, 1: replacing PAN 0-3 ...9 with 0-3 ... 9 is admitted for back-end processing,
        /// (e. g. PAN Trunc = 0 and Print N= 9), ...
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TechChangeInd")]
        public short TechnologyChangeIndicator { get; set; }

        /// <summary>
        /// Instruction associated with terminal-default conditions, bits (b) 1 and 0 (x).
        /// </summary>
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TACDef")]
        public byte[] TerminalActionCodeDefault { get; set; }

        /// <summary>
        /// Instruction associated with terminal-denial conditions, bits (b) 1 and 0 (x).
        /// </summary>
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TACDen")]
        public byte[] TerminalActionCodeDenial { get; set; }

        /// <summary>
        /// Instruction associated with terminal-online conditions, bits (b) 1 and 0 (x).
        /// </summary>
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TACOnl")]
        public byte[] TerminalActionCodeOnline { get; set; }

        /// <summary>
        /// In those markets recognising this code, transactions are approved for processing using strong
        /// customer authentication (SCA) exemptions permitted by applicable law (such as country-specific
        /// domestic regulations, EU law, etc.). Values 'A'-'Z' optionally for country delegation and values 'a'-'z' for
        /// bilateral agreements.
        /// </summary>
        [MaxLength(1)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TCC")]
        public string TransactionCategoryCode { get; set; }

        /// <summary>
        /// Contact or information centre for free voice-authorisation requests in case of terminal referrals or
        /// other critical processing situations. This input can trigger speed dialling of a voice authorisation
        /// sequence on a stand-alone terminal or the payment system can use this address to automatically format
        /// and send the transaction to an international voice authorisation centre for verbal approval.
        /// </summary>
        [MaxLength(32)]
        [RegularExpression(@"^[0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "VoicePhone")]
        public string VoiceRequestPhoneNumber { get; set; }

        /// <summary>
        /// Decides whether CashbackAmountRanges becomes mandatory through WhenCashbackApplication.
        /// It reads only CashbackOnlineFlag, so changing that flag's meaning or range also changes
        /// which fields validation demands.
        /// </summary>
        private static bool IsCashback(TerminalApplicationConfigData configData)
        {
            // Cashback only counts when the flag is exactly 1; a null flag or 0 means the cashback
            // ranges are not required. The null check is redundant with the lifted comparison,
            // since a null short? compared to 1 is already false, but it makes the null case
            // explicit.
            return configData.CashbackOnlineFlag != null && (int?)configData.CashbackOnlineFlag == 1;
        }

        /// <summary>
        /// Drives WhenMagstripeApplication, which makes CVMList and ProdRstrctg mandatory. Because
        /// the test is on CVMList itself, a magstripe application is only recognised once CVMList
        /// is already filled. The condition on CVMList therefore never fails by being absent; it
        /// can only require what is already present.
        /// </summary>
        private static bool IsMagstripe(TerminalApplicationConfigData configData)
        {
            // An application is treated as magstripe purely by having a non-empty CVM list. Both a
            // null list and a zero-length array count as "not magstripe", so an empty CVMList
            // element makes the application chip for validation purposes.
            return configData.CardholderVerificationMethods != null && configData.CardholderVerificationMethods.Length > 0;
        }

        /// <summary>
        /// Any new application type that is neither chip nor magstripe would need its own
        /// predicate. Otherwise it falls into the chip branch by default.
        /// </summary>
        private static bool IsChip(TerminalApplicationConfigData configData)
        {
            // Chip is defined as the exact complement of magstripe, so every instance is one or
            // the other, never both and never neither. A config with no CVM list therefore always
            // needs AppVersNum, DefDDOL and DefTDOL, while filling CVMList drops all three
            // requirements at once.
            return !IsMagstripe(configData);
        }

        /// <summary>
        /// Condition used by Ep2ConditionCode attributes to make chip-only fields mandatory. It is
        /// evaluated per instance, so the same field can be required in one config and optional in
        /// another.
        /// </summary>
        public class WhenChipApplication : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // A container of another type never satisfies the condition, so the conditional
                // field stays not mandatory rather than throwing on the cast below.
                if (!(instance is TerminalApplicationConfigData))
                {
                    return false;
                }
                // The type check above guarantees this cast succeeds. Only a null instance fails
                // the "is" test, so null also yields false here.
                return IsChip((TerminalApplicationConfigData)instance);
            }
        }

        /// <summary>
        /// Condition making the magstripe-only fields (CVMList, ProdRstrctg) mandatory. It is true
        /// exactly when WhenChipApplication is false for the same TerminalApplicationConfigData
        /// instance.
        /// </summary>
        public class WhenMagstripeApplication : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // A foreign container type or a null instance returns false, so the field's
                // mandatory rule is simply not applied.
                if (!(instance is TerminalApplicationConfigData))
                {
                    return false;
                }
                // Same predicate that IsChip negates, so the chip and magstripe requirements can
                // never both be active at once.
                return IsMagstripe((TerminalApplicationConfigData)instance);
            }
        }

        /// <summary>
        /// Condition making SetCBAmtRng mandatory only when CBOnlineFlag equals 1. With the flag
        /// absent or 0, the cashback range list may be omitted even if cashback data is supplied.
        /// </summary>
        public class WhenCashbackApplication : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // Returns false for any other container type or a null instance, leaving
                // CashbackAmountRanges optional there.
                if (!(instance is TerminalApplicationConfigData))
                {
                    return false;
                }
                // The cast is guarded by the check above. The result depends solely on
                // CashbackOnlineFlag, which itself is limited to 0 or 1 by its Range attribute.
                return IsCashback((TerminalApplicationConfigData)instance);
            }
        }
    }
}
