/*
 * Holds the data elements of a deferred transaction under the XML item "DfrdDE", with each
 * property carrying its XML name, a size or format rule and a condition code. Several elements are
 * mandatory only under a condition: the nested IWhen classes read PosEntryMode or
 * ContactlessKernelId from the same instance and report whether the rule applies. The conditional
 * fields are therefore judged from whatever those two properties hold when validation runs, so
 * they should be set first. Track2EquivalentData is the one element held encrypted, with its
 * re-encryption settings given by its attributes.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Security;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    /// <summary>
    /// Data elements associated with an approved transaction
    /// </summary>
    [Ep2XmlItem("DfrdDE")]
    public class DeferredDataElements : Ep2Container
    {
#pragma warning disable 1591
        /// <summary>
        /// Nullable so the amount can be left out; when present it must lie from 0 to 999999999999,
        /// which is at most twelve decimal digits.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem("AmtAuth")]
        [Range(0, 999999999999.0)]
        public long? AmountAuthorised { set; get; }

        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem("AC")]
        public byte[] ApplicationCryptogram { set; get; }

        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem("AID")]
        public byte[] Aid { set; get; }

        /// <summary>
        /// Accepts either the empty string or six digits as YYMMDD, for example "240131"; days 01
        /// to 31 are accepted for any month, so "240231" also matches.
        /// </summary>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem("AppEffDate")]
        public string ApplicationEffectiveDate { set; get; }

        /// <summary>
        /// Required only when WhenIsContactless returns true for this instance, that is when the
        /// POS entry mode counts as contactless.
        /// </summary>
        [ MaxLength(2)]
        [Ep2ConditionCode(typeof(WhenIsContactless), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem("AppIntProf")]
        public byte[] ApplicationInterchangeProfile { set; get; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem("ATC")]
        public byte[] ApplicationTransactionCounter { set; get; }

        /// <summary>
        /// Required when WhenIsEmvAndContactless holds, meaning the entry mode is both EMV and
        /// contactless; the value itself is limited to 0 to 99.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenIsEmvAndContactless), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem("AppPANSeq")]
        public short? ApplicationPanSequenceNumber { set; get; }

        /// <summary>
        /// Required only for kernel 3, decided by WhenIsKernel3 from ContactlessKernelId; the form
        /// factor indicator below follows the same rule.
        /// </summary>
        [MaxLength(32)]
        [Ep2ConditionCode(typeof(WhenIsKernel3), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem("CtlessCED")]
        public byte[] ContactlessCustomerExclusiveData { set; get; }

        [MaxLength(4)]
        [Ep2ConditionCode(typeof(WhenIsKernel3), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem("CtlessFFI")]
        public byte[] ContactlessFormFactorIndicator { set; get; }

        /// <summary>
        /// This kernel ID drives all the kernel conditions below, and it is itself mandatory only
        /// for entry modes that are both EMV and contactless.
        /// </summary>
        [MaxLength(3)]
        [Ep2ConditionCode(typeof(WhenIsEmvAndContactless), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem("CtlessKnlID")]
        public byte[] ContactlessKernelId { set; get; }

        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem("CtlessTrmCap")]
        public byte[] ContactlessTerminalCapabilities { set; get; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem("Ctless3rdPartyData")]
        public byte[] ContactlessThirdPartyData { set; get; }

        /// <summary>
        /// Cryptogram Information Data from EMV terminal – Cryptogram Type Returned by the Card 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem("CryptInfo")]
        public byte[] CryptogramInformationData { set; get; }

        /// <summary>
        /// Nested containers such as this one are validated as containers in their own right
        /// through ValidateEp2Container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem("CustomerData")]
        public CustomerData CustomerData { set; get; }

        /// <summary>
        /// Required only when a kernel ID is present and is neither kernel 3 nor kernel 7; with no
        /// kernel ID, WhenIsNotKernel3OrKernel7 returns false and the field is not required.
        /// </summary>
        [MaxLength(3)]
        [Ep2ConditionCode(typeof(WhenIsNotKernel3OrKernel7), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem("CVMRes")]
        public byte[] CardholderVerificationMethodResults { set; get; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem("IAD")]
        public byte[] IssuerApplicationData { set; get; }

        /// <summary>
        /// Letters and digits only, up to 29 characters; the pattern also matches the empty string.
        /// </summary>
        [MaxLength(29)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem("PayAccountRef")]
        public string PaymentAccountReference { set; get; }

        /// <summary>
        /// Not nullable, so an unset value reads as 0; the When classes cast it to the PosEntryMode
        /// enum to classify the entry mode.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem("POSEntry")]
        public short PosEntryMode { set; get; }

        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem("SessKeyCryp")]
        public byte[] SessionKeyCryptogram { set; get; }

        /// <summary>
        /// Four uppercase letters or digits followed by four digits, for example "AB120001".
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem("TrmID")]
        public string TerminalId { set; get; }

        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem("TVR")]
        public byte[] TerminalVerificationResults { set; get; }

        /// <summary>
        /// The plaintext follows the track 2 layout: 9 to 19 digits, a D separator, two digits, a
        /// month 01 to 12, up to 26 more digits and an optional trailing F, at most 38 characters
        /// in all. The attribute gives the element's XPath in the XML, asks for re-encryption under
        /// a PAN encryption key and sets DoNotDecrypt.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = @"^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 38)]
        [Ep2EncryptedDataElement(XPath = "//ep2:DfrdDE/ep2:Track2EqDat", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey, DoNotDecrypt = true)]
        [Ep2XmlItem("Track2EqDat")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public Ep2EncryptedDataElement<string> Track2EquivalentData { set; get; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem("TrxCurrC")]
        public short TransactionCurrencyCode { set; get; }

        /// <summary>
        /// Checked as a date in yyyyMMdd form by ValidateDateTimeOffset rather than by a regular
        /// expression.
        /// </summary>
        [Versioned.Validation.ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem("TrxDate")]
        public string TransactionDate { set; get; }

        [MaxLength(2)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem("TrxReasonC")]
        public string TransactionReasonCode { set; get; }

        /// <summary>
        /// Limited to eight decimal digits.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem("TrxSeqCnt")]
        public int TransactionSequenceCounter { set; get; }

        /// <summary>
        /// HHmmss on a 24-hour clock, for example "235959"; the whole group is optional in the
        /// pattern, so the empty string matches too.
        /// </summary>
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem("TrxTime")]
        public string TransactionTime { set; get; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem("TrxTypeExt")]
        public short TransactionTypeExtension { set; get; }

        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem("Unpred")]
        public byte[] UnpredictableNumber { set; get; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem("Wallet")]
        public Wallet Wallet { set; get; }

        /// <summary>
        /// Returns false for any instance that is not a DeferredDataElements; DoesApply is virtual,
        /// so a subclass can replace the test.
        /// </summary>
        public class WhenIsContactless : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                var ddeInstance = instance as DeferredDataElements;

                if (ddeInstance == null)
                {
                    return false;
                }

                // The cast names the PosEntryMode enum type, not the property of the same name,
                // and turns the numeric code into the enum so IsContactless can classify it.
                return ((PosEntryMode) ddeInstance.PosEntryMode).IsContactless();
            }
        }

        public class WhenIsEmvAndContactless : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var data = instance as DeferredDataElements;

                if (data == null)
                {
                    return false;
                }

                // Both tests must hold, so an entry mode that is contactless but not EMV leaves
                // the guarded fields not required.
                return ((PosEntryMode)data.PosEntryMode).IsEmv()
                    && ((PosEntryMode)data.PosEntryMode).IsContactless();
            }
        }

        public class WhenIsKernel3 : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var ddeInstance = instance as DeferredDataElements;

                // A null or zero-length kernel ID means no kernel is known, so the condition is
                // false and the kernel 3 fields are not required.
                if (ddeInstance.ContactlessKernelId == null || ddeInstance.ContactlessKernelId.Length == 0)
                {
                    return false;
                }

                return ddeInstance.ContactlessKernelId.IsKernel3();
            }
        }

        public class WhenIsKernel7 : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var ddeInstance = instance as DeferredDataElements;

                // Uses the same empty-ID rule as WhenIsKernel3, returning false when no kernel ID
                // is present.
                if (ddeInstance.ContactlessKernelId == null || ddeInstance.ContactlessKernelId.Length == 0)
                {
                    return false;
                }

                return ddeInstance.ContactlessKernelId.IsKernel7();
            }
        }

        public class WhenIsNotKernel3OrKernel7 : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var ddeInstance = instance as DeferredDataElements;

                if (ddeInstance.ContactlessKernelId == null || ddeInstance.ContactlessKernelId.Length == 0)
                {
                    return false;
                }

                // True only when a kernel ID exists and both IsKernel3 and IsKernel7 report false
                // for it.
                return !ddeInstance.ContactlessKernelId.IsKernel3()
                    && !ddeInstance.ContactlessKernelId.IsKernel7();
            }
        }

#pragma warning restore 1591
    }
}
