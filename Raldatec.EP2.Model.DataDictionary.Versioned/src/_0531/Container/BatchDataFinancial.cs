/*
 * Models one financial batch record that is read and written as the EP2 XML element "bdfin", with
 * one property per child element. Each property has three kinds of attributes: data-annotation
 * limits (range, length, pattern), an EP2 condition code (mandatory, optional, tag-mandatory, or
 * mandatory only under a condition), and the XML element name. Dates and times stay strings,
 * checked by patterns: YYMMDD with month 01–12 and day 01–31, HHMMSS with hour 00–23, and the
 * empty string also passes. The nested IWhen classes read other properties of the same instance to
 * decide conditional requirements, so evaluate them only after every property is set.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    /// <summary>
    /// The element name "bdfin" here must stay in step with the XPath strings on the two encrypted
    /// card-number properties, which address "//ep2:bdfin/..." directly. Renaming this element
    /// without changing those paths would leave the encryption attributes pointing at nodes that no
    /// longer exist. The stream settings ask for the container to be handled as a DOM and emitted
    /// as a separate item; the serializer that reads these flags is defined elsewhere.
    /// </summary>
    [Ep2XmlItem(Name = "bdfin")]
    [Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem = true)]
    public class BatchDataFinancial : Ep2Container
    {

        #region ep2:AcqID

        /// <summary>
        /// The upper bound 99999999999 does not fit in an int, so the Range constructor that takes
        /// doubles is the one used. The property accepts 0 up to eleven decimal digits. The
        /// property is a non-nullable long, so an unset value reads as 0, which still passes the
        /// range check. The same holds for the other non-nullable members, the currency code and
        /// the sequence counter, whereas the nullable members can be truly absent.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        #endregion

        #region ep2:AcqPubKeyInd

        /// <summary>
        ///     AcqPubKeyInd
        /// </summary>
        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AcqPubKeyInd")]
        public byte[] AcquirerPublicKeyIndex { get; set; }

        #endregion


        #region ep2:AcqTC

        /// <summary>
        ///     AcqTC
        /// </summary>
        [MinLength(8)]
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AcqTC")]
        public byte[] AcquirerTransactionCertificate { get; set; }

        #endregion

        #region ep2:AmtAuth

        /// <summary>
        ///     AmtAuth
        /// </summary>
        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }

        #endregion


        #region ep2:AmtOther

        /// <summary>
        ///     AmtOther
        /// </summary>
        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtOther")]
        public long? AmountOther { get; set; }

        #endregion

        #region ep2:AppConfVersion

        /// <summary>
        /// AppConfVersion
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        public long? ApplicationConfigurationVersion { get; set; }
        #endregion


        #region ep2:AC

        /// <summary>
        ///     AC
        /// </summary>
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AC")]
        public byte[] ApplicationCryptogram { get; set; }

        #endregion

        #region ep2:AppEffDate

        /// <summary>
        ///     AppEffDate
        /// </summary>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AppEffDate")]
        public string ApplicationEffectiveDate { get; set; }

        #endregion


        #region ep2:AppExpDate

        /// <summary>
        ///     AppExpDate
        /// </summary>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(typeof(WhenNotCAP), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AppExpDate")]
        public string ApplicationExpirationDate { get; set; }
        #endregion


        #region ep2:AID

        /// <summary>
        ///     AID
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        #endregion

        #region ep2:AppIntProf

        /// <summary>
        ///     AppIntProf
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AppIntProf")]
        public byte[] ApplicationInterchangeProfile { get; set; }

        #endregion


        #region ep2:AppPANSeq

        /// <summary>
        ///     AppPANSeq
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AppPANSeq")]
        public short? ApplicationPanSequenceNumber { get; set; }

        #endregion

        #region ep2:AppPAN

        /// <summary>
        ///     AppPAN
        /// </summary>
        [Ep2XmlItem(Name = "AppPAN")]
        [Ep2EncryptedDataElement(DoNotDecrypt = true, XPath = "//ep2:bdfin/ep2:AppPAN", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2ConditionCode(typeof(WhenNotCAP), Ep2ConditionCode.Mandatory)]
        public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }
        #endregion

        #region ep2:ATC

        /// <summary>
        ///     ATC
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ATC")]
        public byte[] ApplicationTransactionCounter { get; set; }

        #endregion

        #region ep2:AuthC

        /// <summary>
        ///     AuthC
        /// </summary>
        [StringLength(6)]
        [RegularExpression(@"^[A-Za-z0-9]*[ ]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }
        #endregion


        #region ep2:AuthRespC

        /// <summary>
        ///     AuthRespC
        /// </summary>
        [StringLength(2)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }

        #endregion

        #region ep2:AuthReslt

        /// <summary>
        ///     AuthReslt
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AuthReslt")]
        public short? AuthorisationResult { get; set; }

        #endregion

        #region ep2:BrandDom

        /// <summary>
        ///     BrandDom
        /// </summary>
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }

        #endregion

        #region ep2:Brand

        /// <summary>
        ///     Brand
        /// </summary>
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }

        #endregion
        

        #region ep2:CtlessCED

        /// <summary>
        ///     CtlessCED
        /// </summary>
        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessCED")]
        public byte[] ContactlessCustomerExclusiveData { get; set; }

        #endregion

        #region ep2:CtlessFFI

        /// <summary>
        ///     CtlessFFI
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessFFI")]
        public byte[] ContactlessFormFactorIndicator { get; set; }

        #endregion

        #region ep2:CtlessTrmCap

        /// <summary>
        ///     CtlessTrmCap
        /// </summary>
        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessTrmCap")]
        public byte[] ContactlessTerminalCapabilities { get; set; }


        #endregion

        #region ep2:Ctless3rdPartyData

        /// <summary>
        ///     Ctless3rdPartyData
        /// </summary>
        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Ctless3rdPartyData")]
        public byte[] ContactlessThirdPartyData { get; set; }

        #endregion

        #region ep2:CryptInfo

        /// <summary>
        ///     CryptInfo
        /// </summary>
        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CryptInfo")]
        public byte[] CryptogramInformationData { get; set; }
        #endregion



        #region ep2:CVMRes

        /// <summary>
        ///     CVMRes
        /// </summary>
        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CVMRes")]
        public byte[] CardholderVerificationMethodResults { get; set; }
        #endregion


        #region ep2:DAC

        /// <summary>
        ///     DAC
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "DAC")]
        public byte[] DataAuthenticationCode { get; set; }

        #endregion


        #region ep2:EComCardNumber

        /// <summary>
        ///     EComCardNumber
        /// </summary>
        [Ep2XmlItem(Name = "EComCardNumber")]
        [Ep2EncryptedDataElement(DoNotDecrypt = true, XPath = "//ep2:bdfin/ep2:EComCardNumber", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2ConditionCode(typeof(WhenPanIsNotPresent), Ep2ConditionCode.Mandatory)]
        public Ep2EncryptedDataElement<string> ECommerceCardNumber { get; set; }

        #endregion

        #region ep2:ECI

        /// <summary>
        ///     ECI
        /// </summary>
        [StringLength(1)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ECI")]
        public string ElectronicCommerceIndicator { get; set; }
        #endregion

        #region ep2:ICCDynNum

        /// <summary>
        ///     ICCDynNum
        /// </summary>
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ICCDynNum")]
        public byte[] ICCDynamicNumber { get; set; }
        #endregion


        #region ep2:IAD

        /// <summary>
        ///     IAD
        /// </summary>
        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "IAD")]
        public byte[] IssuerApplicationData { get; set; }

        #endregion

        #region ep2:IssScrptRes

        /// <summary>
        ///     IssScrptRes
        /// </summary>
        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "IssScrptRes")]
        public byte[] IssuerScriptResults { get; set; }

        #endregion

        #region ep2:MsgType

        /// <summary>
        ///     MsgType
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "MsgType")]
        public short? MessageType { get; set; }
        #endregion

        #region ep2:OrignResEMVD

        /// <summary>
        ///     OrignResEMVD
        /// </summary>
        [Ep2XmlItem(Name = "OrignResEMVD")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public OriginalReservationEmvData OriginalReservationEmvData { get; set; }
        #endregion

        #region ep2:OrignTrxSeqCnt


        /// <summary>
        ///     OrignTrxSeqCnt
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "OrignTrxSeqCnt")]
        public int? OriginalTransactionSequenceCounter { get; set; }
        #endregion

        #region ep2:POSEntry

        /// <summary>
        ///     POSEntry
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "POSEntry")]
        public short? PosEntryMode { get; set; }
        #endregion

        #region ep2:ProductRecords

        /// <summary>
        /// ProductRecords
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public ProductRecords ProductRecords { get; set; }
        #endregion

        #region ep2:SC

        /// <summary>
        ///     SC
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "SC")]
        public int? ServiceCode { get; set; }
        #endregion


        #region ep2:SessKeyCryp

        /// <summary>
        ///     SessKeyCryp
        /// </summary>
        [MaxLength(248)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "SessKeyCryp")]
        public byte[] SessionKeyCryptogram { get; set; }
        #endregion

        #region ep2:TrmID

        /// <summary>
        ///     TrmID
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        #endregion

        #region ep2:TVR

        /// <summary>
        ///     TVR
        /// </summary>
        [MaxLength(5)]
        [Ep2XmlItem(Name = "TVR")]
        [Ep2ConditionCode(typeof(WhenNotECommerce), Ep2ConditionCode.Mandatory)]
        public byte[] TerminalVerificationResults { get; set; }

        #endregion

        #region ep2:TrxAmt

        /// <summary>
        ///     TrxAmt
        /// </summary>
        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxAmt")]
        public long? TransactionAmount { get; set; }
        #endregion

        #region ep2:TrxCurrC

        /// <summary>
        ///     TrxCurrC
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public short TransactionCurrencyCode { get; set; }
        #endregion

        #region ep2:TrxDate

        /// <summary>
        ///     TrxDate
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }
        #endregion


        #region ep2:TrxRefNum

        /// <summary>
        ///     TrxRefNum
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }

        #endregion

        #region ep2:TrxSeqCnt

        /// <summary>
        ///     TrxSeqCnt
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }
        #endregion

        #region ep2:TrxTime

        /// <summary>
        ///     TrxTime
        /// </summary>
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }
        #endregion

        #region ep2:TrxTypeExt

        /// <summary>
        ///     TrxTypeExt
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short? TransactionTypeExtension { get; set; }
        #endregion

        #region ep2:Unpred

        /// <summary>
        ///     Unpred
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Unpred")]
        public byte[] UnpredictableNumber { get; set; }

        #endregion

        /// <summary>
        /// Serves as the condition for the application PAN and the application expiry date, which
        /// are mandatory only while it applies. It applies when no e-commerce card number is
        /// present. Together with WhenPanIsNotPresent, it links the card-present and
        /// card-not-present ways of identifying the card.
        /// </summary>
        public class WhenNotCAP : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Returns true when the paired Mandatory code should be enforced. The decision reads
            /// only the ECommerceCardNumber property and does not look at the PAN or the expiry
            /// date themselves.
            /// </summary>
            public virtual bool DoesApply(Ep2Container instance)
            {
                // Any container that is not a BatchDataFinancial gets false, so the condition
                // never makes fields mandatory on other types. WhenNotECommerce handles the same
                // case the opposite way.
                if (!(instance is BatchDataFinancial)) return false;
                // Example: with ApplicationPan set and ECommerceCardNumber null, this returns
                // true, so AppPAN and AppExpDate are required and WhenPanIsNotPresent returns
                // false. With both card numbers null, this and WhenPanIsNotPresent both return
                // true, and all three of AppPAN, AppExpDate and EComCardNumber become required.
                // Only the reference is compared with null; an encrypted wrapper that exists but
                // holds no value still counts as present.
                return ((BatchDataFinancial)instance).ECommerceCardNumber == null;
            }
        }

        /// <summary>
        /// Serves as the condition for the terminal verification results (TVR), which are mandatory
        /// unless the POS entry mode counts as e-commerce. Unlike the two card-number conditions,
        /// this one depends on a numeric field rather than on whether another element exists.
        /// </summary>
        public class WhenNotECommerce : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Returns true, meaning TVR is required, whenever the entry mode is not classified as
            /// e-commerce by the IsECommerce extension.
            /// </summary>
            public virtual bool DoesApply(Ep2Container instance)
            {
                // A container of another type yields true here, which is the reverse of the false
                // default in the other two conditions. Reusing this class on a different container
                // would therefore make the paired field mandatory there.
                if (!(instance is BatchDataFinancial)) return true;
                // PosEntryMode is stored as a nullable short and cast to the nullable PosEntryMode
                // enum, so any number in 0–99 is passed on unchanged, including values with no
                // named enum member. Whether a null or unnamed mode counts as e-commerce is
                // decided entirely by IsECommerce, and the negation then turns that answer into
                // "TVR required".
                return !((PosEntryMode?)((BatchDataFinancial)instance).PosEntryMode).IsECommerce();
            }
        }

        /// <summary>
        /// Serves as the condition for the e-commerce card number, which becomes mandatory when no
        /// application PAN is given. It mirrors WhenNotCAP: each card-number property decides
        /// whether the other is required.
        /// </summary>
        public class WhenPanIsNotPresent : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Returns true when the paired Mandatory code on EComCardNumber should apply. Only
            /// ApplicationPan is read.
            /// </summary>
            public virtual bool DoesApply(Ep2Container instance)
            {
                // As in WhenNotCAP, any other container type gets false, so no requirement is
                // added outside BatchDataFinancial.
                if (!(instance is BatchDataFinancial)) return false;
                // Example: a card-not-present record leaves ApplicationPan null, so this returns
                // true and EComCardNumber must be supplied. Once EComCardNumber is set, WhenNotCAP
                // turns false, and the PAN and expiry date are no longer required. The test is on
                // the encrypted wrapper reference only; its contents are not examined.
                return ((BatchDataFinancial)instance).ApplicationPan == null;
            }
        }
    }
}
