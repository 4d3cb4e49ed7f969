using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using JetBrains.Annotations;
using Resharper = JetBrains.Annotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container
{
    [Ep2XmlItem(Name = "tacd")]
    public class TerminalApplicationConfigDataECommerce : Ep2Container
    {
        /// <summary>
        /// Acquirer transaction certificate data object list
        /// Transaction Indicator: U
        /// </summary>
        [MaxLength(128), Ep2ConditionCode(Ep2ConditionCode.Mandatory), Ep2XmlItem(Name = "AcqTCDOL")]
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

        /// <summary>
        /// Application identifier
        /// Transaction Indicator: U
        /// </summary>
        [MaxLength(16), Ep2ConditionCode(Ep2ConditionCode.Mandatory), Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// application transaction functions bitmap
        /// Transaction Indicator: U
        /// </summary>
        [MaxLength(2), Ep2ConditionCode(Ep2ConditionCode.Mandatory), Ep2XmlItem(Name = "TrxFctBits")]
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }

        /// <summary>
        /// brand (domestic)
        /// code page: ISO/IEC 8859-x character set supersets MAY BE USED; see EP2, version 5 extra data, annex H
        /// Transaction Indicator: U
        /// </summary>
        [Resharper.UsedImplicitly(ImplicitUseTargetFlags.WithMembers), MaxLength(16), Ep2ConditionCode(Ep2ConditionCode.Optional),
         Ep2XmlItem(Name = "BrandDom"), RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string BrandDomestic { get; set; }
        
        /// <summary>
        /// brand
        /// code page: ISO/IEC 8859-x character set supersets MAY BE USED; see EP2, version 5 extra data, annex H
        /// Transaction Indicator: U
        /// </summary>
        [Resharper.UsedImplicitly(ImplicitUseTargetFlags.WithMembers), MaxLength(16), Ep2ConditionCode(Ep2ConditionCode.Mandatory),
         Ep2XmlItem(Name = "Brand"), RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string Brand { get; set; }

        /// <summary>
        /// default transaction currency code
        /// Transaction Indicator: U
        /// </summary>
        [Resharper.UsedImplicitly, Range(0, 999), Ep2ConditionCode(Ep2ConditionCode.Mandatory), Ep2XmlItem(Name = "DefTrxCurrC")]
        public short DefaultTrxCurrencyCode { get; set; }

        /// <summary>
        /// e-commerce challenge flag
        /// Transaction Indicator: U
        /// </summary>
        [Resharper.UsedImplicitly, Range(0, 9), Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "EComChallengeFlag")]
        public short? ECommerceChallengeFlag { get; set; }

        /// <summary>
        /// lifetime of e-commerce challenge in seconds
        /// Transaction Indicator: U
        /// </summary>
        [Resharper.UsedImplicitly, Range(0, 9999), Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "EComChallengeLifeTime")]
        public short? ECommerceChallengeLifeTime { get; set; }

        /// <summary>
        /// merchant category code
        /// Transaction Indicator: U
        /// </summary>
        [Resharper.UsedImplicitly, Range(0, 9999), Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "MctCC")]
        public short? MerchantCategoryCode { get; set; }

        /// <summary>
        /// PAN verification method
        /// Transaction Indicator: U
        /// </summary>
        [Resharper.UsedImplicitly, Range(0, 1), Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "PANVerMeth")]
        public short? PanVerificationMethod { get; set; }
        
        /// <summary>
        /// configuration by transaction currency
        /// Transaction Indicator: U
        /// </summary>
        [ValidateEp2Container, Resharper.UsedImplicitly, Ep2ConditionCode(Ep2ConditionCode.Mandatory), Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        public List<CurrencyData> Currencies { get; set; }


        /// <summary>
        /// default authorisation amount to be requested by terminal
        /// Transaction Indicator: U
        /// </summary>
        [ValidateEp2Container, Resharper.UsedImplicitly, Ep2ConditionCode(Ep2ConditionCode.Mandatory), Ep2XmlEp2ContainerListItem(Name = "SetDfAuthAmt", ListItemXmlName = "DefAuthAmtCurr")]
        public List<DefaultAuthorisationAmount> DefaultAuthorisationAmounts { get; set; }
        

        /// <summary>
        /// floor limit for terminal
        /// Transaction Indicator: U
        /// </summary>
        [ValidateEp2Container, Resharper.UsedImplicitly, Ep2ConditionCode(Ep2ConditionCode.Mandatory), Ep2XmlEp2ContainerListItem(Name = "SetTrmFL", ListItemXmlName = "TrmFLCurr")]
        public List<TerminalFloorLimit> TerminalFloorLimits { get; set; }


        /// <summary>
        /// transaction amount range for creation and saving of single-use key by terminal
        /// Transaction Indicator: U
        /// </summary>
        [ValidateEp2Container, Resharper.UsedImplicitly, Ep2ConditionCode(Ep2ConditionCode.Mandatory), Ep2XmlEp2ContainerListItem(Name = "SetTrxAmtRng", ListItemXmlName = "TrxRng")]
        public List<TransactionRange> TrxAmountRanges { get; set; }
        
        /// <summary>
        /// transaction category code
        /// </summary>
        [Resharper.UsedImplicitly, MaxLength(1), Ep2ConditionCode(Ep2ConditionCode.Mandatory), RegularExpression("^[A-Za-z0-9]*$"), Ep2XmlItem(Name = "TCC")]
        public string TransactionCategoryCode { get; set; }
    }
}
