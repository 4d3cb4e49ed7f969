/*
 * Models one contactless application configuration entry as an Ep2Container that is written to XML
 * under the name "tcacd". Each scalar property maps to its own XML element through Ep2XmlItem.
 * Each property also carries DataAnnotations limits (MaxLength, MinLength, Range,
 * RegularExpression) and an Ep2ConditionCode that says whether it is mandatory or optional and in
 * which direction. The list properties map to a wrapper element holding one element per item, and
 * most of the nested-container lists are also marked ValidateEp2Container. The magstripe version
 * number and the magstripe indicator are mandatory only under a condition: their condition code is
 * given the nested WhenMagstripe type instead of a Deviations value, and that type decides through
 * IsMagStripe whether the condition holds for an instance. ZeroAmountAllowedFlag is the only
 * property marked TagMandatory, and only for Direction.Out.
 */
using System;
using System.Collections.Generic;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;

/// <summary>
/// Description: Per container specification in "Shared components of Ep2 messages/DataElements/TCD".
/// Used in containers: TCD(acquirer and ETP side). For system side: deviates from ED document.
/// </summary>
[Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "tcacd")]
public class TerminalContactlessApplicationConfigData : Ep2Container
{
    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>MaxLength = 128</remarks>
    [System.ComponentModel.DataAnnotations.MaxLength(128)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "AcqTCDOL")]
    public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>Min Value = 0; Max Value = 999999999999</remarks>
    [System.ComponentModel.DataAnnotations.Range(0, 999999999999)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "AppConfVersion")]
    public long? ApplicationConfigurationVersion { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>MaxLength = 16</remarks>
    [System.ComponentModel.DataAnnotations.MaxLength(16)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "AID")]
    public byte[] Aid { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>MaxLength = 16; RegularExpression = "^[\x00-\x7E|\xA0-\xFF]*$"; </remarks>
    [System.ComponentModel.DataAnnotations.MaxLength(16)]
    [System.ComponentModel.DataAnnotations.RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "AppLabel")]
    public string ApplicationLabel { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>Min Value = 0; Max Value = 99</remarks>
    [System.ComponentModel.DataAnnotations.Range(0, 99)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "AppPANPrtL")]
    public short? ApplicationPanPrintingFormatLeft { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>Min Value = 0; Max Value = 99</remarks>
    [System.ComponentModel.DataAnnotations.Range(0, 99)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "AppPANPrtR")]
    public short? ApplicationPanPrintingFormatRight { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>MaxLength = 16; RegularExpression = "^[\x00-\x7E|\xA0-\xFF]*$"; </remarks>
    [System.ComponentModel.DataAnnotations.MaxLength(16)]
    [System.ComponentModel.DataAnnotations.RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "AppPrefName")]
    public string ApplicationPreferredName { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>Min Value = 0; Max Value = 1</remarks>
    [System.ComponentModel.DataAnnotations.Range(0, 1)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "AppSelInd")]
    public short? ApplicationSelectionIndicator { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>MaxLength = 2</remarks>
    [System.ComponentModel.DataAnnotations.MaxLength(2)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "TrxFctBits")]
    public byte[] ApplicationTrxFunctionsBitmap { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>MaxLength = 16; RegularExpression = "^[\x00-\x7E|\xA0-\xFF]*$"; </remarks>
    [System.ComponentModel.DataAnnotations.MaxLength(16)]
    [System.ComponentModel.DataAnnotations.RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "BrandDom")]
    public string BrandDomestic { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>MaxLength = 16; RegularExpression = "^[\x00-\x7E|\xA0-\xFF]*$"; </remarks>
    [System.ComponentModel.DataAnnotations.MaxLength(16)]
    [System.ComponentModel.DataAnnotations.RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "Brand")]
    public string Brand { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>MaxLength = 252</remarks>
    [System.ComponentModel.DataAnnotations.MaxLength(252)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "CVMList")]
    public byte[] CardholderVerificationMethods { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>Min Value = 0; Max Value = 1</remarks>
    [System.ComponentModel.DataAnnotations.Range(0, 1)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "CBOnlineFlag")]
    public short? CashbackOnlineFlag { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>MaxLength = 2</remarks>
    [System.ComponentModel.DataAnnotations.MaxLength(2)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "CtlessChipAppVersNum")]
    public byte[] ContactlessChipApplicationVersionNumber { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>MaxLength = 2</remarks>
    [System.ComponentModel.DataAnnotations.MaxLength(2)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(typeof(TerminalContactlessApplicationConfigData.WhenMagstripe), Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "CtlessMagAppVersNum")]
    public byte[] ContactlessMagStripeApplicationVersionNumber { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>Min Value = 0; Max Value = 1</remarks>
    [System.ComponentModel.DataAnnotations.Range(0, 1)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(typeof(TerminalContactlessApplicationConfigData.WhenMagstripe), Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "CtlessMagStripeIndicator")]
    public short? ContactlessMagStripeIndicator { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>Min Value = 0; Max Value = 2</remarks>
    [System.ComponentModel.DataAnnotations.Range(0, 2)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "CntryRestFlag")]
    public short? CountryRestrictionFlag { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>MaxLength = 256</remarks>
    [System.ComponentModel.DataAnnotations.MaxLength(256)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "DefDDOL")]
    public byte[] DefaultDynamicDataAuthenticationDataObjectList { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>MaxLength = 256</remarks>
    [System.ComponentModel.DataAnnotations.MaxLength(256)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "DefTDOL")]
    public byte[] DefaultTrxCertificateDataObjectList { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>Min Value = 0; Max Value = 999</remarks>
    [System.ComponentModel.DataAnnotations.Range(0, 999)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "DefTrxCurrC")]
    public short DefaultTrxCurrencyCode { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>Min Value = 0; Max Value = 9999</remarks>
    [System.ComponentModel.DataAnnotations.Range(0, 9999)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "MctCC")]
    public short? MerchantCategoryCode { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>Min Value = 0; Max Value = 3</remarks>
    [System.ComponentModel.DataAnnotations.Range(0, 3)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "PANTrunc")]
    public short? PanTruncationFlag { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>MinLength = 0; MaxLength = 255</remarks>
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.ValidateEp2Container]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlEp2ContainerListItem(Name = "SetCBAmtRng", ListItemXmlName = "CBRng")]
    public List<CashbackAmountRange> CashbackAmountRanges { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>MinLength = 1; MaxLength = 999</remarks>
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.ValidateEp2Container]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
    public List<CurrencyData> Currencies { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>MinLength = 0; MaxLength = 50</remarks>
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.ValidateEp2Container]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlEp2ContainerListItem(Name = "SetDfAuthAmt", ListItemXmlName = "DefAuthAmtCurr")]
    public List<DefaultAuthorisationAmount> DefaultAuthorisationAmounts { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>MinLength = 1; MaxLength = 999</remarks>
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.ValidateEp2Container]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlEp2ContainerListItem(Name = "SetTrmCtlessLim", ListItemXmlName = "TrmCtlessLimCurr")]
    public List<TerminalContactlessLimit> TerminalContactlessLimits { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>MinLength = 1; MaxLength = 3</remarks>
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.ValidateEp2Container]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlEp2ContainerListItem(Name = "SetTrxAmtRng", ListItemXmlName = "TrxRng")]
    public List<TransactionRange> TrxAmountRanges { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>MinLength = 5; MaxLength = 5</remarks>
    [System.ComponentModel.DataAnnotations.MinLength(5)]
    [System.ComponentModel.DataAnnotations.MaxLength(5)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "TACDef")]
    public byte[] TerminalActionCodeDefault { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>MinLength = 5; MaxLength = 5</remarks>
    [System.ComponentModel.DataAnnotations.MinLength(5)]
    [System.ComponentModel.DataAnnotations.MaxLength(5)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "TACDen")]
    public byte[] TerminalActionCodeDenial { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>MinLength = 5; MaxLength = 5</remarks>
    [System.ComponentModel.DataAnnotations.MinLength(5)]
    [System.ComponentModel.DataAnnotations.MaxLength(5)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "TACOnl")]
    public byte[] TerminalActionCodeOnline { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>MaxLength = 4</remarks>
    [System.ComponentModel.DataAnnotations.MaxLength(4)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "TrmCtlessTrxQualCB")]
    public byte[] TerminalContactlessTrxQualifiersForCashback { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>MaxLength = 4</remarks>
    [System.ComponentModel.DataAnnotations.MaxLength(4)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "TrmCtlessTrxQual")]
    public byte[] TerminalContactlessTrxQualifiers { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>MaxLength = 1; RegularExpression = "^[A-Za-z0-9]*$"; </remarks>
    [System.ComponentModel.DataAnnotations.MaxLength(1)]
    [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Za-z0-9]*$")]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "TCC")]
    public string TransactionCategoryCode { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>Min Value = 0; Max Value = 1</remarks>
    [System.ComponentModel.DataAnnotations.Range(0, 1)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.TagMandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Out, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "ZeroAmountAllowedFlag")]
    public short? ZeroAmountAllowedFlag { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>MinLength = 0; MaxLength = 50</remarks>
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlByteArrayListItem(Name = "ListExclAID", ListItemXmlName = "AID")]
    public List<byte[]> ListExcludedAids { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>Min Value = 0; Max Value = 999</remarks>
    [System.ComponentModel.DataAnnotations.Range(0, 999)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "MaxTargPrct")]
    public short? MaxTargetPercentageForRandomSelection { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>MinLength = 0; MaxLength = 50</remarks>
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlEp2ContainerListItem(Name = "SetThRandom", ListItemXmlName = "ThCurr")]
    public List<ThresholdRandomSelection> ThresholdRandomSelections { get; set; }

    ///<summary>
    /// Author(s): All
    /// </summary>
    /// <remarks>Min Value = 0; Max Value = 999</remarks>
    [System.ComponentModel.DataAnnotations.Range(0, 999)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "TargRandom")]
    public short? TargetPercentageForRandomSelection { get; set; }

    /// <summary>
    /// Decides the magstripe case only from whether ContactlessMagStripeApplicationVersionNumber is
    /// null. The array's content and length play no part, so an empty array counts as magstripe and
    /// only null does not. For example, a version number of { 0x00, 0x02 } gives true, new byte[0]
    /// also gives true, and an unset property gives false. The method is private and static, so it
    /// can be called only from inside this class, which includes the nested WhenMagstripe. It does
    /// not check configData for null and relies on its caller to pass a real instance.
    /// </summary>
    private static bool IsMagStripe(TerminalContactlessApplicationConfigData configData) => configData.ContactlessMagStripeApplicationVersionNumber != null;

    /// <summary>
    /// This is the condition type passed by typeof to the Ep2ConditionCode attributes on
    /// ContactlessMagStripeApplicationVersionNumber and ContactlessMagStripeIndicator, so those two
    /// properties are mandatory only when it applies. Because it is nested in this class, it can
    /// call the private IsMagStripe helper. It holds no state of its own and reads everything from
    /// the instance it is given.
    /// </summary>
    public class WhenMagstripe : Ep2ConditionCodeAttribute.IWhen
    {
        /// <summary>
        /// The type pattern rejects null and any container of a different type, so for those the
        /// result is false and IsMagStripe is never reached with a null argument. Otherwise the
        /// result comes from IsMagStripe on the cast instance. For example, a
        /// TerminalConfigDataStatus instance gives false, and this class with the magstripe version
        /// number set gives true.
        /// </summary>
        public bool DoesApply(Ep2Container instance) => instance is TerminalContactlessApplicationConfigData configData && IsMagStripe(configData);
    }
}
