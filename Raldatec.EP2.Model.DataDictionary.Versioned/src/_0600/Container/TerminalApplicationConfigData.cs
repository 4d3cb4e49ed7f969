/*
 * Holds a payment-terminal application configuration record as properties, each tagged with an XML
 * element name, size, range or pattern limits, and a condition code marking it mandatory or
 * optional. Most condition codes are fixed, but some take a nested IWhen type whose DoesApply
 * reads the record's own data. That check classes a record as chip, magstripe or cashback using
 * only CardholderVerificationMethods and CashbackOnlineFlag. Chip and magstripe are complementary,
 * so changing the CVMList bytes moves which chip-only and magstripe-only fields are required.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
  /// <summary>
  /// Deriving from Ep2Container lets the nested IWhen classes receive an instance of this type and
  /// cast it back to read the fields that pick the application kind.
  /// </summary>
  [Ep2XmlItem(Name = "tacd")]
  public class TerminalApplicationConfigData : Ep2Container
  {
    [Ep2XmlItem(Name = "AcqTCDOL")]
    [MaxLength(128)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
    public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

    /// <summary>
    /// The upper bound of 999999999999 has twelve digits and does not fit in an int, which is why
    /// this property is a long.
    /// </summary>
    [Ep2XmlItem(Name = "AppConfVersion")]
    [Range(0, 999999999999)]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
    public long? ApplicationConfigurationVersion { get; set; }

    [Ep2XmlItem(Name = "AID")]
    [MaxLength(16)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
    public byte[] Aid { get; set; }

    /// <summary>
    /// The character class allows U+0000–U+007E and U+00A0–U+00FF; the bar inside the brackets is a
    /// literal U+007C, already in the first range, so it adds nothing. For example, "Café" passes
    /// because é is U+00E9, while "€" (U+20AC) fails.
    /// </summary>
    [Ep2XmlItem(Name = "AppLabel")]
    [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
    [MaxLength(16)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
    public string ApplicationLabel { get; set; }

    /// <summary>
    /// A DataAnnotations Range check accepts null, so a missing value passes this check and only
    /// the 0–99 bound is enforced here.
    /// </summary>
    [Ep2XmlItem(Name = "AppPANPrtL")]
    [Range(0, 99)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
    public short? ApplicationPanPrintingFormatLeft { get; set; }

    [Ep2XmlItem(Name = "AppPANPrtR")]
    [Range(0, 99)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
    public short? ApplicationPanPrintingFormatRight { get; set; }

    [Ep2XmlItem(Name = "AppPrefName")]
    [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
    [MaxLength(16)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
    public string ApplicationPreferredName { get; set; }

    [Ep2XmlItem(Name = "AppSelInd")]
    [Range(0, 1)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
    public short? ApplicationSelectionIndicator { get; set; }

    [Ep2XmlItem(Name = "TrxFctBits")]
    [MaxLength(6)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
    public byte[] ApplicationTrxFunctionsBitmap { get; set; }

    /// <summary>
    /// Required only when WhenChipApplication applies, that is when CardholderVerificationMethods
    /// is null or has zero bytes.
    /// </summary>
    [Ep2XmlItem(Name = "AppVersNum")]
    [MaxLength(2)]
    [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
    public byte[] ApplicationVersionNumber { get; set; }

    [Ep2XmlItem(Name = "BrandDom")]
    [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
    [MaxLength(16)]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
    public string BrandDomestic { get; set; }

    [Ep2XmlItem(Name = "Brand")]
    [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
    [MaxLength(16)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
    public string Brand { get; set; }

    /// <summary>
    /// This property decides its own condition: IsMagstripe is true only when it holds at least one
    /// byte, so a null or empty list makes the record a chip application and this mandatory rule
    /// does not apply.
    /// </summary>
    [Ep2XmlItem(Name = "CVMList")]
    [MaxLength(252)]
    [Ep2ConditionCode(typeof(WhenMagstripeApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
    public byte[] CardholderVerificationMethods { get; set; }

    /// <summary>
    /// A value of exactly 1 makes the record a cashback application and so makes
    /// CashbackAmountRanges mandatory; 0 or null leaves it unrequired.
    /// </summary>
    [Ep2XmlItem(Name = "CBOnlineFlag")]
    [Range(0, 1)]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
    public short? CashbackOnlineFlag { get; set; }

    /// <summary>
    /// Written as a ListExclAID element with one AID child per byte array; no length limit is
    /// declared for the individual entries.
    /// </summary>
    [Ep2XmlByteArrayListItem(Name = "ListExclAID", ListItemXmlName = "AID")]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
    public List<byte[]> ListExcludedAids { get; set; }

    [Ep2XmlItem(Name = "CntryRestFlag")]
    [Range(0, 2)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
    public short? CountryRestrictionFlag { get; set; }

    /// <summary>
    /// Mandatory only while CashbackOnlineFlag is 1; with the flag at 0 or unset the list may be
    /// absent.
    /// </summary>
    [Ep2XmlEp2ContainerListItem(Name = "SetCBAmtRng", ListItemXmlName = "CBRng")]
    [ValidateEp2Container]
    [Ep2ConditionCode(typeof(WhenCashbackApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
    public List<CashbackAmountRange> CashbackAmountRanges { get; set; }

    [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
    public List<CurrencyData> Currencies { get; set; }

    /// <summary>
    /// Tied to chip applications, so it becomes required as soon as the CVMList is null or empty.
    /// </summary>
    [Ep2XmlItem(Name = "DefDDOL")]
    [MaxLength(256)]
    [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
    public byte[] DefaultDynamicDataAuthenticationDataObjectList { get; set; }

    [Ep2XmlEp2ContainerListItem(Name = "SetDfAuthAmt", ListItemXmlName = "DefAuthAmtCurr")]
    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
    public List<DefaultAuthorisationAmount> DefaultAuthorisationAmounts { get; set; }

    /// <summary>
    /// Required under the same chip rule as the default DDOL above.
    /// </summary>
    [Ep2XmlItem(Name = "DefTDOL")]
    [MaxLength(256)]
    [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
    public byte[] DefaultTrxCertificateDataObjectList { get; set; }

    /// <summary>
    /// Unlike most numeric fields this is a plain short, so an unset value reads as 0, which the
    /// 0–999 range accepts.
    /// </summary>
    [Ep2XmlItem(Name = "DefTrxCurrC")]
    [Range(0, 999)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
    public short DefaultTrxCurrencyCode { get; set; }

    [Ep2XmlItem(Name = "Fallback")]
    [Range(0, 1)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
    public short? Fallback { get; set; }

    [Ep2XmlItem(Name = "MaxTargPrct")]
    [Range(0, 999)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
    public short? MaxTargetPercentageForRandomSelection { get; set; }

    [Ep2XmlItem(Name = "MctCC")]
    [Range(0, 9999)]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
    public short? MerchantCategoryCode { get; set; }

    [Ep2XmlItem(Name = "PANKeyInd")]
    [Range(0, 1)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
    public short? PanKeyIndicator { get; set; }

    [Ep2XmlItem(Name = "PANTrunc")]
    [Range(0, 3)]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
    public short? PanTruncationFlag { get; set; }

    [Ep2XmlItem(Name = "PANVerMeth")]
    [Range(0, 1)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
    public short? PanVerificationMethod { get; set; }

    [Ep2XmlItem(Name = "PrepaidPrinting")]
    [Range(0, 3)]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
    public short? PrepaidPrintingFlag { get; set; }

    /// <summary>
    /// Required only for magstripe applications, i.e. when the CVMList holds at least one byte.
    /// </summary>
    [Ep2XmlItem(Name = "ProdRstrctg")]
    [Range(0, 1)]
    [Ep2ConditionCode(typeof(WhenMagstripeApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
    public short? ProductRestrictionFlag { get; set; }

    [Ep2XmlEp2ContainerListItem(Name = "SetTrmFL", ListItemXmlName = "TrmFLCurr")]
    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
    public List<TerminalFloorLimit> TerminalFloorLimits { get; set; }

    [Ep2XmlEp2ContainerListItem(Name = "SetThRandom", ListItemXmlName = "ThCurr")]
    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
    public List<ThresholdRandomSelection> ThresholdRandomSelections { get; set; }

    [Ep2XmlItem(Name = "TargRandom")]
    [Range(0, 999)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
    public short? TargetPercentageForRandomSelection { get; set; }

    /// <summary>
    /// Also a plain short, so it always carries a value even though it is optional; an unset
    /// property reads as 0, inside the 0–2 range.
    /// </summary>
    [Ep2XmlItem(Name = "TechChangeInd")]
    [Range(0, 2)]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
    public short TechnologyChangeIndicator { get; set; }

    /// <summary>
    /// Equal MinLength and MaxLength pin the array to exactly 5 bytes; both DataAnnotations checks
    /// accept null, so absence is judged by the condition code alone.
    /// </summary>
    [Ep2XmlItem(Name = "TACDef")]
    [MinLength(5)]
    [MaxLength(5)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
    public byte[] TerminalActionCodeDefault { get; set; }

    [Ep2XmlItem(Name = "TACDen")]
    [MinLength(5)]
    [MaxLength(5)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
    public byte[] TerminalActionCodeDenial { get; set; }

    [Ep2XmlItem(Name = "TACOnl")]
    [MinLength(5)]
    [MaxLength(5)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
    public byte[] TerminalActionCodeOnline { get; set; }

    /// <summary>
    /// Allows one ASCII letter or digit; an empty string satisfies both the pattern and the length
    /// limit.
    /// </summary>
    [Ep2XmlItem(Name = "TCC")]
    [RegularExpression("^[A-Za-z0-9]*$")]
    [MaxLength(1)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
    public string TransactionCategoryCode { get; set; }

    [Ep2XmlEp2ContainerListItem(Name = "SetTrxAmtRng", ListItemXmlName = "TrxRng")]
    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
    public List<TransactionRange> TrxAmountRanges { get; set; }

    /// <summary>
    /// Only decimal digits, up to 32 of them; separators such as spaces or a leading plus sign fail
    /// the pattern.
    /// </summary>
    [Ep2XmlItem(Name = "VoicePhone")]
    [RegularExpression("^[0-9]*$")]
    [MaxLength(32)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
    public string VoiceRequestPhoneNumber { get; set; }

    /// <summary>
    /// Returns false for any container that is not a TerminalApplicationConfigData, so the chip
    /// condition never applies to other container types.
    /// </summary>
    public class WhenChipApplication : Ep2ConditionCodeAttribute.IWhen
    {
      public bool DoesApply(Ep2Container instance) =>
        instance is TerminalApplicationConfigData data && IsChip(data);
    }

    /// <summary>
    /// For example, a record whose CVMList holds two bytes makes this return true, which in turn
    /// makes ProductRestrictionFlag mandatory.
    /// </summary>
    public class WhenMagstripeApplication : Ep2ConditionCodeAttribute.IWhen
    {
      public bool DoesApply(Ep2Container instance) =>
        instance is TerminalApplicationConfigData data && IsMagstripe(data);
    }

    /// <summary>
    /// Applies when CashbackOnlineFlag equals 1; any other value, including null, turns the
    /// cashback range condition off.
    /// </summary>
    public class WhenCashbackApplication : Ep2ConditionCodeAttribute.IWhen
    {
      public bool DoesApply(Ep2Container instance) =>
        instance is TerminalApplicationConfigData data && IsCashback(data);
    }

    /// <summary>
    /// The lifted comparison on the nullable short yields false for null, so an unset flag counts
    /// as no cashback.
    /// </summary>
    private static bool IsCashback(TerminalApplicationConfigData configData) => configData.CashbackOnlineFlag == 1;

    /// <summary>
    /// Null and zero-length arrays are treated alike, so clearing the list or setting it to an
    /// empty array both count as not magstripe.
    /// </summary>
    private static bool IsMagstripe(TerminalApplicationConfigData configData) =>
      configData.CardholderVerificationMethods != null && configData.CardholderVerificationMethods.Length > 0;

    /// <summary>
    /// Defined as the negation of IsMagstripe, so every record is exactly one of chip or magstripe,
    /// and a record with no CVMList counts as chip.
    /// </summary>
    private static bool IsChip(TerminalApplicationConfigData configData) => !IsMagstripe(configData);
  }
}
