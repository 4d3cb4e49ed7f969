/*
 * Describes the DfrdDE XML item, which holds the card, terminal and transaction values of a
 * deferred payment. Each value is tied to an XML name and checked by DataAnnotations limits plus
 * an Ep2 condition code. Some codes are Mandatory only under a rule class nested at the end of the
 * class, and that rule inspects the same instance. PosEntryMode drives the contactless and EMV
 * rules, and ContactlessKernelId drives the kernel rules. Both must therefore hold their final
 * values before validation, or the dependent fields are judged against defaults.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;
using System.Xml.Schema;
using AutoMapper;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    [Ep2XmlItem(Name = "DfrdDE")]
    public class DeferredDataElements : Ep2Container
    {
        /// <summary>
        /// Range lets null pass on this nullable long. A set value must lie within 0 to
        /// 999999999999, which is at most twelve digits.
        /// </summary>
        [Range(minimum: 0, maximum: 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }

        /// <summary>
        /// MaxLength on a byte array caps its element count, here at 8 bytes. The other byte-array
        /// limits below work the same way.
        /// </summary>
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AC")]
        public byte[] ApplicationCryptogram { get; set; }

        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Accepts either an empty string or six digits: two digits, then a month 01–12, then a day
        /// 01–31. The outer ? group is what lets an empty string match.
        /// </summary>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AppEffDate")]
        public string ApplicationEffectiveDate { get; set; }

        /// <summary>
        /// Mandatory only when WhenIsContactless reports a contactless POS entry mode for this same
        /// instance.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(typeof(WhenIsContactless), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AppIntProf")]
        public byte[] ApplicationInterchangeProfile { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ATC")]
        public byte[] ApplicationTransactionCounter { get; set; }

        /// <summary>
        /// Required only when the entry is both EMV and contactless; otherwise null is accepted. A
        /// value that is set must lie between 0 and 99.
        /// </summary>
        [Range(minimum: 0, maximum: 99)]
        [Ep2ConditionCode(typeof(WhenIsEmvAndContactless), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AppPANSeq")]
        public short? ApplicationPanSequenceNumber { get; set; }

        /// <summary>
        /// Required only when ContactlessKernelId is present and IsKernel3 reports true for it, so
        /// this field's requirement follows the kernel id.
        /// </summary>
        [MaxLength(32)]
        [Ep2ConditionCode(typeof(WhenIsKernel3), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessCED")]
        public byte[] ContactlessCustomerExclusiveData { get; set; }

        [MaxLength(4)]
        [Ep2ConditionCode(typeof(WhenIsKernel3), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessFFI")]
        public byte[] ContactlessFormFactorIndicator { get; set; }

        [MaxLength(3)]
        [Ep2ConditionCode(typeof(WhenIsEmvAndContactless), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessKnlID")]
        public byte[] ContactlessKernelId { get; set; }

        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessTrmCap")]
        public byte[] ContactlessTerminalCapabilities { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Ctless3rdPartyData")]
        public byte[] ContactlessThirdPartyData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CryptInfo")]
        public byte[] CryptogramInformationData { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CustomerData")]
        public CustomerData CustomerData { get; set; }

        /// <summary>
        /// Required only when a kernel id is present and it is neither kernel 3 nor kernel 7. With
        /// no kernel id the rule returns false, so this field is then not required.
        /// </summary>
        [MaxLength(3)]
        [Ep2ConditionCode(typeof(WhenIsNotKernel3OrKernel7), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CVMRes")]
        public byte[] CardholderVerificationMethodResults { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "IAD")]
        public byte[] IssuerApplicationData { get; set; }

        /// <summary>
        /// Up to 29 ASCII letters or digits. The * quantifier lets an empty string pass.
        /// </summary>
        [MaxLength(29)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "PayAccountRef")]
        public string PaymentAccountReference { get; set; }

        /// <summary>
        /// This value is not nullable, so an unset value reads as 0. The When rules cast this
        /// number to the PosEntryMode enum.
        /// </summary>
        [Range(minimum: 0, maximum: 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "POSEntry")]
        public short PosEntryMode { get; set; }

        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "SessKeyCryp")]
        public byte[] SessionKeyCryptogram { get; set; }

        /// <summary>
        /// Four uppercase letters or digits followed by four digits. For example, ABCD1234 matches,
        /// abcd1234 fails on case, and ABCD123 fails on length.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TVR")]
        public byte[] TerminalVerificationResults { get; set; }

        /// <summary>
        /// The attribute gives this element's XPath and sets DoNotDecrypt with reencryption under
        /// KeyType.PanEncryptionKey. The length and regex attributes describe the plaintext, capped
        /// at 38 characters. The pattern wants 9–19 digits, a D, two digits, a month 01–12, up to
        /// 26 more digits and an optional trailing F.
        /// </summary>
        [Ep2EncryptedDataElement(DoNotDecrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey, Reencrypt = true, XPath = "//ep2:DfrdDE/ep2:Track2EqDat")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 38)]
        [Ep2EncryptedDataElementRegex(Regex = @"^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$")]
        [Ep2XmlItem(Name = "Track2EqDat")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public Ep2EncryptedDataElement<string> Track2EquivalentData { get; set; }

        [Range(minimum: 0, maximum: 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public short TransactionCurrencyCode { get; set; }

        /// <summary>
        /// An eight-character date in yyyyMMdd form, checked by ValidateDateTimeOffset against that
        /// format string.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        [MaxLength(2)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrxReasonC")]
        public string TransactionReasonCode { get; set; }

        [Range(minimum: 0, maximum: 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// HHmmss with hours 00–23 and minutes and seconds 00–59. For example, 235959 matches and
        /// 240000 fails. The outer ? group also lets an empty string match.
        /// </summary>
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        [Range(minimum: 0, maximum: 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short TransactionTypeExtension { get; set; }

        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Unpred")]
        public byte[] UnpredictableNumber { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Wallet")]
        public Wallet Wallet { get; set; }

        public class WhenIsContactless : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                var deferredDataElements = instance as DeferredDataElements;
                if (deferredDataElements == null)
                {
                    return false;
                }

                // Casts the stored short to the PosEntryMode enum and asks its IsContactless
                // extension. Any container that is not a DeferredDataElements already returned
                // false above.
                return ((PosEntryMode)deferredDataElements.PosEntryMode).IsContactless();
            }
        }

        public class WhenIsEmvAndContactless : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var deferredDataElements = instance as DeferredDataElements;
                if (deferredDataElements == null)
                {
                    return false;
                }

                // Both checks use the same cast value. If IsEmv is false, && stops there and
                // IsContactless is never called.
                return ((PosEntryMode)deferredDataElements.PosEntryMode).IsEmv() && ((PosEntryMode)deferredDataElements.PosEntryMode).IsContactless();
            }
        }

        public class WhenIsKernel3 : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var deferredDataElements = instance as DeferredDataElements;
                // A null or zero-length kernel id returns false before IsKernel3 runs, so that
                // extension never receives an empty array.
                if (deferredDataElements.ContactlessKernelId == null || deferredDataElements.ContactlessKernelId.Length == 0)
                {
                    return false;
                }

                return deferredDataElements.ContactlessKernelId.IsKernel3();
            }
        }

        public class WhenIsKernel7 : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var deferredDataElements = instance as DeferredDataElements;
                if (deferredDataElements.ContactlessKernelId == null || deferredDataElements.ContactlessKernelId.Length == 0)
                {
                    return false;
                }

                // Uses the same empty-id guard as WhenIsKernel3, then defers to IsKernel7.
                return deferredDataElements.ContactlessKernelId.IsKernel7();
            }
        }

        public class WhenIsNotKernel3OrKernel7 : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var deferredDataElements = instance as DeferredDataElements;
                if (deferredDataElements.ContactlessKernelId == null || deferredDataElements.ContactlessKernelId.Length == 0)
                {
                    return false;
                }

                // True only for a present kernel id that matches neither kernel. For example, an
                // id for which IsKernel7 is true yields false here.
                return !deferredDataElements.ContactlessKernelId.IsKernel3() && !deferredDataElements.ContactlessKernelId.IsKernel7();
            }
        }
    }
}
