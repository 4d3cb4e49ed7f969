using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
    // The Ep2XmlItem name is the element name the serializer reads and writes for this container,
    // so renaming it breaks the exchange with existing peers. The attribute sits above the doc
    // comment, so the summary is not attached to the class by the compiler.
    [Ep2XmlItem(Name = "SetTrmCtlessLim")]
    /// <summary>
    /// Terminal Contactless Limit
    ///Doc: Terminal Contactless Limits, if no other Set Ctless Limits are provided, these are the default (highest) limits for Contactless transactions performed at this Cash Machine. These limits are "provided" Contactless Limits.
    ///Note: in later extensions (currently in OPP-3.1),  the terminal may support multiple contactless application programs of alternative acquirers. The acquirer identified by the BIN that was used by the PMS to address the EP2 request to the SC will respond with a Set Ctless Limits object that contains the id of the appropriate Contactless Application Program. For this purpose, the Terminal Contactless Limits object needs a new optional field for signalling the id of his Contactless Application Program. If this field is absent, the terminal will process his Contactless Limits as applicable his sole Contactless Application Program (the V2.1 implicit behavior).
    ///Doc: The SC continually updates and safeguards its master contactless limits. This is a subset of what the terminal receives at start-up. This may be overruled by Set Ctless Limits. This is the primary source of the limits used during real-time operation. These contain the "provided Contactless Limits". In real-time operations, these limits may be restricted 3 ways by Set Ctless Limits: Terminal Contactless Floor Limit, Terminal Contactless Zero Amount Allowed and Terminal or PMS Transaction Limit (if smaller).
    /// </summary>
    public class TerminalContactlessLimit : Ep2Container
    {
        /// <summary>
		/// Tag DF8106
		/// The identification of the acquirers contactless application program, if this field is missing, the terminal will assume acquirer of the default application i.e. the one selected in the same message as the embedded Set CTLess Limits object and the Set Terminal parameter object.
		/// </summary>
		[MaxLength(16)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessAppPrgID")]
        public byte[] ContactlessApplicationPrgramId { get; set; }
        /// <summary>
		/// Tag DFAD03
		/// Conditions under which a Get Ctless Status command may be sent to the card in this card application
		/// 0 = never check contactless status
		/// 1 = check if ("card transaction limit"=0) or ("terminal contactless floor limit"=0) or ("amount authorised" > "terminal contactless floor limit")
		/// </summary>
		[Range(0, 1)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessStatusCheckSupportFlag")]
        public short? ContactlessStatusCheckSupportFlag { get; set; }
        /// <summary>
		/// Tag 5F2A
		/// </summary>
		[Range(0, 999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }
        /// <summary>
		/// Tag DFAD02
		/// This field only provides values up to 9999, thereby limiting applicability to currency codes up to 9999, i.e. currencies without sub-divisions. This is OK, since this usage is only applicable in countries with one currency
		/// </summary>
		[MaxLength(4)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmCtlessCVMLim")]
        public byte[] TerminalContactlessCvmLimit { get; set; }
        /// <summary>
		/// Tag DFAD12
		/// </summary>
		[MaxLength(4)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmCtlessFL")]
        public byte[] TerminalContactlessFloorLimit { get; set; }
        /// <summary>
		/// Tag DFAD04
		/// Terminal Contactless Floor Limit (International Use Only). This is the highest amount for transaction without further control that applies in the alternative context of usage other than normal home-country acceptance of own country brands. If this field is missing, TrmCtlessFL is used instead. If TrmCtlessFLInt is present, it is also used to check if the next transaction amount could exceed this lower limit e.g. in a case where the customer might claim he has used a contactless transaction when he was abroad. This field only provides values up to 9999, thereby limiting applicability to currency codes up to 9999, i.e. currencies without sub-divisions. This is OK, since this usage is only applicable in countries with one currency.
		/// </summary>
		[MaxLength(4)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmCtlessFLInt")]
        public byte[] TerminalContactlessFloorLimitInternational { get; set; }
        /// <summary>
		/// Tag DFAD13
		/// Terminal Contactless Transaction Limit (NOTE: under DK guideline)
		/// </summary>
		[MaxLength(4)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmCtlessTrxLim")]
        public byte[] TerminalContactlessTrxLimit { get; set; }
        /// <summary>
		/// Tag DFAE01
		/// Contactless Transaction Limit (OfflineDeviceCVM)
		/// </summary>
		[Range(0, 999999999999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessTrxLimOnDevice")]
        public long? ContactlessTrxLimitOnDevice { get; set; }
        /// <summary>
        /// This property has no doc comment and, like its neighbour, no MaxLength. It is held as
        /// a nullable long limited by Range to at most twelve decimal digits, so a value of
        /// 1000000000000 fails validation. Null means the optional field is absent.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessTrxLimNoOnDevice")]
        public long? ContactlessTrxLimitNoOnDevice { get; set; }
        /// <summary>
		/// Tag DFAD14
		/// This Flag determines whether a EMV contactless transaction with amount 0 is permitted if the card indicates that Terminal does not support zero amount transactions.
		/// 0 = Zero Amount EMV Contactless not permitted
		/// 1 = Zero Amount EMV Contactless Permitted
		/// </summary>
		[Range(0, 1)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ZeroAmountAllowedFlag")]
        public short? ZeroAmountAllowedFlag { get; set; }
    }
}
