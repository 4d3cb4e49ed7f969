using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
   /// <summary>
   /// Represents the container bdfin.
   /// </summary>
   [Ep2XmlItem(Name = "bdfin")]
   [Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem = true)]
   public class BatchDataFinancial : Ep2Container
   {
      #region Members

      /// <summary>
      /// Gets or sets the AcqID.
      /// </summary>
      [Range(0, 99999999999d)]
      [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "AcqID")]
      public Int64 AcquirerId { get; set; }

      /// <summary>
      /// Gets or sets the AcqPubKeyInd.
      /// </summary>
      [MaxLength(1)]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "AcqPubKeyInd")]
      public Byte[] AcquirerPublicKeyIndex { get; set; }

      /// <summary>
      /// Gets or sets the AcqTC.
      /// </summary>
      [MinLength(8)]
      [MaxLength(8)]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "AcqTC")]
      public Byte[] AcquirerTransactionCertificate { get; set; }

      /// <summary>
      /// Gets or sets the container AddInfo.
      /// </summary>
      [ValidateEp2Container]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "AddInfo")]
      public AdditionalInfo AdditionalInfo { get; set; }

      /// <summary>
      /// Gets or sets the AmtAuth.
      /// </summary>
      [Range(0, 9999999999999999d)]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "AmtAuth")]
      public Int64? AmountAuthorised { get; set; }

      /// <summary>
      /// Gets or sets the AmtOther.
      /// </summary>
      [Range(0, 9999999999999999d)]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "AmtOther")]
      public Int64? AmountOther { get; set; }

      /// <summary>
      /// Gets or sets the AppConfVersion.
      /// </summary>
      [Range(0, 999999999999d)]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "AppConfVersion")]
      public Int64? ApplicationConfigurationVersion { get; set; }

      /// <summary>
      /// Gets or sets the AC.
      /// </summary>
      [MaxLength(8)]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "AC")]
      public Byte[] ApplicationCryptogram { get; set; }

      /// <summary>
      /// Gets or sets the AppEffDate.
      /// </summary>
      [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "AppEffDate")]
      public String ApplicationEffectiveDate { get; set; }

      /// <summary>
      /// Gets or sets the AppExpDate.
      /// </summary>
      [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
      [Ep2ConditionCode(typeof (WhenNotCAP), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "AppExpDate")]
      public String ApplicationExpirationDate { get; set; }

      /// <summary>
      /// Gets or sets the AID.
      /// </summary>
      [MaxLength(16)]
      [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "AID")]
      public Byte[] Aid { get; set; }

      /// <summary>
      /// Gets or sets the AppIntProf.
      /// </summary>
      [MaxLength(2)]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "AppIntProf")]
      public Byte[] ApplicationInterchangeProfile { get; set; }

      /// <summary>
      /// Gets or sets the AppPANSeq.
      /// </summary>
      [Range(0, 99)]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "AppPANSeq")]
      public Int16? ApplicationPanSequenceNumber { get; set; }

      /// <summary>
      /// Gets or sets the AppPAN.
      /// </summary>
      [Ep2EncryptedDataElement(DoNotDecrypt = true, XPath = "//ep2:bdfin/ep2:AppPAN", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
      [Ep2XmlItem(Name = "AppPAN")]
      [Ep2ConditionCode(typeof(WhenNotCAP), Ep2ConditionCode.Mandatory, Direction.Any)]
      public Ep2EncryptedDataElement<String> ApplicationPan { get; set; }

      /// <summary>
      /// Gets or sets the ATC.
      /// </summary>
      [MaxLength(2)]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "ATC")]
      public Byte[] ApplicationTransactionCounter { get; set; }

      /// <summary>
      /// Gets or sets the AuthC.
      /// </summary>
      [StringLength(6)]
      [RegularExpression(@"^[A-Za-z0-9]*[ ]*$")]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "AuthC")]
      public String AuthorisationCode { get; set; }

      /// <summary>
      /// Gets or sets the AuthRespC.
      /// </summary>
      [StringLength(2)]
      [RegularExpression(@"^[A-Za-z0-9]*$")]
      [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "AuthRespC")]
      public String AuthorisationResponseCode { get; set; }

      /// <summary>
      /// Gets or sets the AuthReslt.
      /// </summary>
      [Range(0, 999)]
      [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "AuthReslt")]
      public Int16? AuthorisationResult { get; set; }

      /// <summary>
      /// Gets or sets the BrandDom.
      /// </summary>
      [MaxLength(16)]
      [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "BrandDom")]
      public String BrandDomestic { get; set; }

      /// <summary>
      /// Gets or sets the Brand.
      /// </summary>
      [MaxLength(16)]
      [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "Brand")]
      public String Brand { get; set; }

      /// <summary>
      /// Gets or sets the CtlessCED.
      /// </summary>
      [MaxLength(32)]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "CtlessCED")]
      public Byte[] ContactlessCustomerExclusiveData { get; set; }

      /// <summary>
      /// Gets or sets the CtlessFFI.
      /// </summary>
      [MaxLength(4)]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "CtlessFFI")]
      public Byte[] ContactlessFormFactorIndicator { get; set; }

      /// <summary>
      /// Gets or sets the CtlessTrmCap.
      /// </summary>
      [MaxLength(3)]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "CtlessTrmCap")]
      public Byte[] ContactlessTerminalCapabilities { get; set; }

      /// <summary>
      /// Gets or sets the Ctless3rdPartyData.
      /// </summary>
      [MaxLength(32)]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "Ctless3rdPartyData")]
      public Byte[] ContactlessThirdPartyData { get; set; }

      /// <summary>
      /// Gets or sets the CryptInfo.
      /// </summary>
      [MaxLength(1)]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "CryptInfo")]
      public Byte[] CryptogramInformationData { get; set; }

      /// <summary>
      /// Gets or sets the CVMRes.
      /// </summary>
      [MaxLength(3)]
      [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "CVMRes")]
      public Byte[] CardholderVerificationMethodResults { get; set; }

      /// <summary>
      /// Gets or sets the DAC.
      /// </summary>
      [MaxLength(2)]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "DAC")]
      public Byte[] DataAuthenticationCode { get; set; }

      /// <summary>
      /// Gets or sets the EComCardNumber.
      /// </summary>
      [Ep2EncryptedDataElement(DoNotDecrypt = true, XPath = "//ep2:bdfin/ep2:EComCardNumber", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
      [Ep2XmlItem(Name = "EComCardNumber")]
      [Ep2ConditionCode(typeof(WhenPanIsNotPresent), Ep2ConditionCode.Mandatory, Direction.Any)]
      public Ep2EncryptedDataElement<String> ECommerceCardNumber { get; set; }

      /// <summary>
      /// Gets or sets the ECI.
      /// </summary>
      [StringLength(1)]
      [RegularExpression(@"^[A-Za-z0-9]*$")]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "ECI")]
      public String ElectronicCommerceIndicator { get; set; }

      /// <summary>
      /// Gets or sets the ICCDynNum.
      /// </summary>
      [MaxLength(8)]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "ICCDynNum")]
      public Byte[] ICCDynamicNumber { get; set; }

      /// <summary>
      /// Gets or sets the IAD.
      /// </summary>
      [MaxLength(32)]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "IAD")]
      public Byte[] IssuerApplicationData { get; set; }

      /// <summary>
      /// Gets or sets the IssScrptRes.
      /// </summary>
      [MaxLength(256)]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "IssScrptRes")]
      public Byte[] IssuerScriptResults { get; set; }

      /// <summary>
      /// Gets or sets the MsgType.
      /// </summary>
      [Range(0, 99)]
      [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "MsgType")]
      public Int16? MessageType { get; set; }

      /// <summary>
      /// Gets or sets the container OrignResEMVD.
      /// </summary>
      [ValidateEp2Container]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "OrignResEMVD")]
      public OriginalReservationEmvData OriginalReservationEmvData { get; set; }

      /// <summary>
      /// Gets or sets the OrignTrxSeqCnt.
      /// </summary>
      [Range(0, 99999999)]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "OrignTrxSeqCnt")]
      public Int32? OriginalTransactionSequenceCounter { get; set; }

      /// <summary>
      /// Gets or sets the POSEntry.
      /// </summary>
      [Range(0, 99)]
      [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "POSEntry")]
      public Int16? PosEntryMode { get; set; }

      /// <summary>
      /// Gets or sets the container ProductRecords.
      /// </summary>
      [ValidateEp2Container]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      public ProductRecords ProductRecords { get; set; }

      /// <summary>
      /// Gets or sets the SC.
      /// </summary>
      [Range(0, 999)]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "SC")]
      public Int32? ServiceCode { get; set; }

      /// <summary>
      /// Gets or sets the container RestrictionsAID.
      /// </summary>
      [ValidateEp2Container]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "RestrictionsAID")]
      public RestrictionsPerAid RestrictionsPerAid { get; set; }

      /// <summary>
      /// Gets or sets the SessKeyCryp.
      /// </summary>
      [MaxLength(248)]
      [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "SessKeyCryp")]
      public Byte[] SessionKeyCryptogram { get; set; }

      /// <summary>
      /// Gets or sets the TrmID.
      /// </summary>
      [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
      [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "TrmID")]
      public String TerminalId { get; set; }

      /// <summary>
      /// Gets or sets the TVR.
      /// </summary>
      [MaxLength(5)]
      [Ep2ConditionCode(typeof (WhenNotECommerce), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "TVR")]
      public Byte[] TerminalVerificationResults { get; set; }

      /// <summary>
      /// Gets or sets the TrxAmt.
      /// </summary>
      [Range(0, 9999999999999999d)]
      [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "TrxAmt")]
      public Int64? TransactionAmount { get; set; }

      /// <summary>
      /// Gets or sets the TrxCurrC.
      /// </summary>
      [Range(0, 999)]
      [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "TrxCurrC")]
      public Int16 TransactionCurrencyCode { get; set; }

      /// <summary>
      /// Gets or sets the TrxDate.
      /// </summary>
      [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
      [ValidateDateTimeOffset("yyyyMMdd")]
      [Ep2XmlItem(Name = "TrxDate")]
      public String TransactionDate { get; set; }

      /// <summary>
      /// Gets or sets the TrxRefNum.
      /// </summary>
      [Range(0, 99999999999d)]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "TrxRefNum")]
      public Int64? TransactionReferenceNumber { get; set; }

      /// <summary>
      /// Gets or sets the TrxSeqCnt.
      /// </summary>
      [Range(0, 99999999)]
      [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "TrxSeqCnt")]
      public Int32 TransactionSequenceCounter { get; set; }

      /// <summary>
      /// Gets or sets the TrxTime.
      /// </summary>
      [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
      [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "TrxTime")]
      public String TransactionTime { get; set; }

      /// <summary>
      /// Gets or sets the TrxTypeExt.
      /// </summary>
      [Range(0, 99)]
      [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "TrxTypeExt")]
      public Int16? TransactionTypeExtension { get; set; }

      /// <summary>
      /// Gets or sets the Unpred.
      /// </summary>
      [MaxLength(4)]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "Unpred")]
      public Byte[] UnpredictableNumber { get; set; }

      /// <summary>
      /// Gets or sets the container Wallet.
      /// </summary>
      [ValidateEp2Container]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
      [Ep2XmlItem(Name = "Wallet")]
      public Wallet Wallet { get; set; }

      #endregion

      #region Condition classes

      /// <summary>
      /// Makes AppExpDate and AppPAN mandatory only when no e-commerce card number is present, so a
      /// card-present record must carry the chip PAN and its expiry date.
      /// </summary>
      public class WhenNotCAP : Ep2ConditionCodeAttribute.IWhen
      {
         public bool DoesApply(Ep2Container instance)
         {
            // A container of another type never triggers the rule, so the field stays optional
            // there instead of failing validation.
            if (!(instance is BatchDataFinancial))
               return false;

            // Presence is decided by reference alone; setting ECommerceCardNumber to any non-null
            // element, even an empty one, removes the requirement for AppPAN and AppExpDate.
            return ((BatchDataFinancial)instance).ECommerceCardNumber == null;
         }
      }

      /// <summary>
      /// Makes EComCardNumber mandatory whenever AppPAN is absent. Together with WhenNotCAP this
      /// means at least one of the two encrypted card numbers must be sent: if EComCardNumber is
      /// missing, AppPAN and AppExpDate become mandatory, and if AppPAN is missing, EComCardNumber
      /// becomes mandatory.
      /// </summary>
      public class WhenPanIsNotPresent : Ep2ConditionCodeAttribute.IWhen
      {
         public bool DoesApply(Ep2Container instance)
         {
            // The condition is attached only to members of this class, but it receives the base
            // container type, so any other container is treated as not matching and the mandatory
            // rule is skipped.
            if (!(instance is BatchDataFinancial))
               return false;

            // Only null counts as absent; an encrypted element that exists but holds no content
            // still satisfies this check.
            return ((BatchDataFinancial)instance).ApplicationPan == null;
         }
      }

      /// <summary>
      /// Makes TVR mandatory unless the POS entry mode marks the payment as e-commerce, since only
      /// card-present payments produce terminal verification results.
      /// </summary>
      public class WhenNotECommerce : Ep2ConditionCodeAttribute.IWhen
      {
         public bool DoesApply(Ep2Container instance)
         {
            // Unlike the two other conditions, a foreign container type makes this one apply, so
            // the TVR rule fails towards requiring the field rather than dropping it.
            if (!(instance is BatchDataFinancial))
               return true;

            // PosEntryMode is stored as Int16? but is cast to the PosEntryMode enum to reach
            // IsECommerce, so a numeric value with no matching enum member is still passed through
            // the cast rather than rejected here. TVR is therefore required for every entry mode
            // that IsECommerce does not report as e-commerce.
            return !(((PosEntryMode?)((BatchDataFinancial) instance).PosEntryMode).IsECommerce());
         }
      }
      #endregion
   }
}
