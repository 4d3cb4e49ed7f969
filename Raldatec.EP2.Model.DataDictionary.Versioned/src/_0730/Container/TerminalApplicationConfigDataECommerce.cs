namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    using Common.Attributes;
    using Common.Enums;
    using Deviation = Raldatec.EP2.Model.Common.Deviations;

    /// <summary>
    /// Terminal and Application specific Configuration data for eCommerce
    /// <br />
    /// <br /><b>Type:</b> eCommerce Setup
    /// </summary>
    [Ep2XmlItem(Name = "tacd")]
    public class TerminalApplicationConfigDataECommerce : Common.Ep2Container
    {
        /// <summary>
        /// 
        /// <br />
        ///   Type: Binary(max.<b>128</b>)
        /// <br />
        /// <br />   
        /// <u><b>Deviations</b></u>
        /// <br />   - No deviations
        /// <br /> 
        /// <br />   
        /// <u><b>Remarks</b></u>
        /// <br />   - No further information
        /// </summary>
        [MaxLength(128)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "AcqTCDOL")]
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

        /// <summary>
        /// PayPass 3 ref. Book A (v1.2 October 2011; ApplicationConfigurationVersion; Application Configuration Version; max. 3 byte binary
        /// <br />   
        /// <br />   
        /// <u><b>Deviations</b></u>
        /// <br />   - No deviations
        /// <br /> 
        /// <br />   
        /// <u><b>Remarks</b></u>
        /// <br />   - No further information
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        public long? ApplicationConfigurationVersion { get; set; }

        /// <summary>
        /// 
        /// <br />
        ///   Type: Binary(max.<b>16</b>)
        /// <br />
        /// <br />   
        /// <u><b>Deviations</b></u>
        /// <br />   - No deviations
        /// <br /> 
        /// <br />   
        /// <u><b>Remarks</b></u>
        /// <br />   - No further information
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// 
        /// <br />
        ///   Type: Binary(max.<b>6</b>)
        /// <br />
        /// <br />   
        /// <u><b>Deviations</b></u>
        /// <br />   - No deviations
        /// <br /> 
        /// <br />   
        /// <u><b>Remarks</b></u>
        /// <br />   - No further information
        /// </summary>
        [MaxLength(6)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "TrxFctBits")]
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }

        /// <summary>
        /// 
        /// <br />
        ///   Type: ANS(max.<b>16</b>)
        /// <br />
        /// <br />   
        /// <u><b>Deviations</b></u>
        /// <br />   - No deviations
        /// <br /> 
        /// <br />   
        /// <u><b>Remarks</b></u>
        /// <br />   - No further information
        /// </summary>
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }

        /// <summary>
        /// 
        /// <br />
        ///   Type: ANS(max.<b>16</b>)
        /// <br />
        /// <br />   
        /// <u><b>Deviations</b></u>
        /// <br />   - No deviations
        /// <br /> 
        /// <br />   
        /// <u><b>Remarks</b></u>
        /// <br />   - No further information
        /// </summary>
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }

        /// <summary>
        /// 
        /// <br />
        ///   Type: Num(max.<b>3</b>)
        /// <br />
        ///   Legal range: [000 - 998] - '999' will be handled for JSON but inhibited for
        /// </br>
        ///                              SOAP as the ep2.x SOAP XML Schema limits ISO currency to unsignedShort
        /// </br>
        ///                              (0 up to 65535) instead of the specified ISO code range (3char Num [0-999]).
        /// </br>
        /// <br />   
        /// <u><b>Deviations</b></u>
        /// <br />   - No deviations
        /// <br /> 
        /// <br />   
        /// <u><b>Remarks</b></u>
        /// <br />   - No further information
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "DefTrxCurrC")]
        public short DefaultTrxCurrencyCode { get; set; }

        /// <summary>
        /// PayPass 3 ref. Book A (v1.2 October 2011; ECommerceChallengeFlag; eCommerce Challenge Flag; N1; DE58.SF6.SFD9
        /// <br />   
        /// <br />   
        /// <u><b>Deviations</b></u>
        /// <br />   - No deviations
        /// <br /> 
        /// <br />   
        /// <u><b>Remarks</b></u>
        /// <br />   - No further information
        /// </summary>
        [Range(0, 9)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "EComChallengeFlag")]
        public short? ECommerceChallengeFlag { get; set; }

        /// <summary>
        /// PayPass 3 ref. Book A (v1.2 October 2011; ECommerceChallengeLifeTime; eCommerce Challenge Life Time; N4; DE58.SF6.SFDB
        /// <br />   
        /// <br />   
        /// <u><b>Deviations</b></u>
        /// <br />   - No deviations
        /// <br /> 
        /// <br />   
        /// <u><b>Remarks</b></u>
        /// <br />   - No further information
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "EComChallengeLifeTime")]
        public short? ECommerceChallengeLifeTime { get; set; }

        /// <summary>
        /// 
        /// <br />
        ///   Type: Num(max.<b>1</b>)
        /// <br />
        /// <br />   
        /// <u><b>Deviations</b></u>
        /// <br />   - No deviations
        /// <br /> 
        /// <br />   
        /// <u><b>Remarks</b></u>
        /// <br />   - No further information
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "InstallmentCap")]
        public short? InstallmentCapability { get; set; }

        /// <summary>
        /// PayPass 3 ref. Book A (v1.2 October 2011; eCommerceMerchantCategoryCode; Merchant Category Code; N4; MerchantCategoryCode
        /// <br />   
        /// <br />   
        /// <u><b>Deviations</b></u>
        /// <br />   - No deviations
        /// <br /> 
        /// <br />   
        /// <u><b>Remarks</b></u>
        /// <br />   - No further information
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "MctCC")]
        public short? MerchantCategoryCode { get; set; }

        /// <summary>
        /// 
        /// <br />
        ///   Type: Num(max.<b>1</b>)
        /// <br />
        /// <br />   
        /// <u><b>Deviations</b></u>
        /// <br />   - No deviations
        /// <br /> 
        /// <br />   
        /// <u><b>Remarks</b></u>
        /// <br />   - No further information
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "PANVerMeth")]
        public short? PanVerificationMethod { get; set; }

        /// <summary>
        /// SetCurrC Multiple instances
        /// <br />   
        /// <br />   
        /// <u><b>Deviations</b></u>
        /// <br />   - No deviations
        /// <br /> 
        /// <br />   
        /// <u><b>Remarks</b></u>
        /// <br />   - SetCurrC Multiple instances
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        public List<CurrencyData> Currencies { get; set; }

        /// <summary>
        /// SetDfAuthAmt Multiple instances
        /// <br />   
        /// <br />   
        /// <u><b>Deviations</b></u>
        /// <br />   - No deviations
        /// <br /> 
        /// <br />   
        /// <u><b>Remarks</b></u>
        /// <br />   - SetDfAuthAmt Multiple instances
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetDfAuthAmt", ListItemXmlName = "DefAuthAmtCurr")]
        public List<DefaultAuthorisationAmount> DefaultAuthorisationAmounts { get; set; }

        /// <summary>
        /// SetTrmFL Multiple instances
        /// <br />   
        /// <br />   
        /// <u><b>Deviations</b></u>
        /// <br />   - No deviations
        /// <br /> 
        /// <br />   
        /// <u><b>Remarks</b></u>
        /// <br />   - SetTrmFL Multiple instances
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrmFL", ListItemXmlName = "TrmFLCurr")]
        public List<TerminalFloorLimit> TerminalFloorLimits { get; set; }

        /// <summary>
        /// SetTrxAmtRng Multiple instances
        /// <br />   
        /// <br />   
        /// <u><b>Deviations</b></u>
        /// <br />   - No deviations
        /// <br /> 
        /// <br />   
        /// <u><b>Remarks</b></u>
        /// <br />   - SetTrxAmtRng Multiple instances
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrxAmtRng", ListItemXmlName = "TrxRng")]
        public List<TransactionRange> TrxAmountRanges { get; set; }

        /// <summary>
        /// 
        /// <br />
        ///   Type: AN(max.<b>1</b>)
        /// <br />
        /// <br />   
        /// <u><b>Deviations</b></u>
        /// <br />   - No deviations
        /// <br /> 
        /// <br />   
        /// <u><b>Remarks</b></u>
        /// <br />   - No further information
        /// </summary>
        [MaxLength(1)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "TCC")]
        public string TransactionCategoryCode { get; set; }
    }
}
