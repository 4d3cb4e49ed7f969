using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    /// <summary>
    /// Element for an installment offer. InstallmentPayOptions is the only Mandatory field and
    /// holds at most one ASCII letter. The promotion code holds up to six ASCII letters or digits,
    /// and the receipt text up to 512 characters in the restricted Latin-1 range. InstallmentType
    /// is a nullable short in 0 to 99, so it is left out when null. There are two kinds of payment
    /// detail. InstallmentPayData is one fixed-count block. The list is written inside a
    /// SetInstallmentPayData wrapper, and each entry is an InstallmentPayDataNoInstallments
    /// element. ValidateEp2Container on both properties means the nested fields are also checked
    /// against their own attributes. Changing the wrapper or item name changes the XML.
    /// </summary>
    [Ep2XmlItem(Name = "Installment")]
    public class Installment : Ep2Container
    {
        /// <summary>
        /// Informationen zur Zahlung mit vorgegebener Anzahl der Ratenzahlungen.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentPayData")]
        public InstallmentPaymentData InstallmentPaymentData { get; set; }

        /// <summary>
        /// Enthält Informationen zur Zahlung, die jeweils von der Anzahl der Ratenzahlungen abhängen.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlEp2ContainerListItem(Name = "SetInstallmentPayData", ListItemXmlName = "InstallmentPayDataNoInstallments")]
        public List<InstallmentPaymentDataPerNumberOfInstallments> InstallmentPaymentDataPerNumberOfInstallments { get; set; }

        /// <summary>
        /// Kennzeichen für Ratenzahlungsoptionen (ein Buchstabe).
        /// </summary>
        [StringLength(1)]
        [RegularExpression("^[A-Za-z]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "InstallmentPayOptions")]
        public string InstallmentPaymentOption { get; set; }

        /// <summary>
        /// Promotion-Code der Ratenzahlung.
        /// </summary>
        [StringLength(6)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentPromoCode")]
        public string InstallmentPromotionCode { get; set; }

        /// <summary>
        /// Text zur Ratenzahlung, der auf dem Beleg ausgegeben werden soll.
        /// </summary>
        [StringLength(512)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentRctText")]
        public string InstallmentReceiptFreeText { get; set; }

        /// <summary>
        /// Ratenzahlungsart. Wertebereich: 2-stellige Zahlen
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentType")]
        public short? InstallmentType { get; set; }
    }

    /// <summary>
    /// Payment details for one fixed number of installments. Every field is nullable and optional,
    /// so an unset value is left out rather than sent as zero. Rates and amounts are integers, each
    /// paired with a separate exponent. For example, InterestRate 1250 with InterestRateExponent 2
    /// gives 12.50, and TotalAmount 123456 with CurrencyExponent 2 gives 1234.56. The currency code
    /// is numeric in the range 0 to 999, not the three-letter form. Amounts run up to twelve
    /// digits, which is why they are long rather than int. The minimum and maximum counts are each
    /// limited to 0 to 99. Nothing here checks that the minimum is not above the maximum.
    /// </summary>
    [Ep2XmlItem(Name = "InstallmentPayData")]
    public class InstallmentPaymentData : Ep2Container
    {
        /// <summary>
        /// Effektiver Jahreszins als ganzzahliger Wert (AmountFormattingNoDecDigits)
        /// </summary>
        [Range(0, 99999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentAnnualPerc")]
        public int? AnnualPercentage { get; set; }

        /// <summary>
        /// Exponent des effektiven Jahreszinses.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentAnnualPercE")]
        public short? AnnualPercentageExponent { get; set; }

        /// <summary>
        /// ISO-4217-Währungscode (3-stellig)
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentCurrC")]
        public short? CurrencyCode { get; set; }

        /// <summary>
        /// ISO-4217-Währungsexponent
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentCurrE")]
        public short? CurrencyExponent { get; set; }

        /// <summary>
        /// Gesamte Gebühr(en) für die Ratenzahlung, die auf dem Beleg gedruckt werden soll.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentFee")]
        public long? FeeAmount { get; set; }

        /// <summary>
        /// Zinssatz als ganzzahliger Wert
        /// </summary>
        [Range(0, 99999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentInterestRate")]
        public int? InterestRate { get; set; }

        /// <summary>
        /// Exponent des Zinssatzes.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentInterestE")]
        public short? InterestRateExponent { get; set; }

        /// <summary>
        /// Maximale Anzahl von Raten als ganzzahliger Wert
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentMaxNo")]
        public short? NumberOfInstallmentsMaximum { get; set; }

        /// <summary>
        /// Minimale Anzahl von Raten als ganzzahliger Wert
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentMinNo")]
        public short? NumberOfInstallmentsMinimum { get; set; }

        /// <summary>
        /// Gesamtbetrag der Ratenzahlung.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentTotalAmt")]
        public long? TotalAmount { get; set; }

        /// <summary>
        /// Anzahl von Raten als ganzzahliger Wert
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "NoInstallments")]
        public short? NumberOfInstallments { get; set; }
    }

    /// <summary>
    /// Payment details for one specific number of installments, used as a list entry under
    /// Installment. It repeats the fields of InstallmentPaymentData and adds the first-rate and
    /// subsequent-rate amounts. Unlike the other fields, NumberOfInstallments is a Mandatory
    /// non-nullable short. It therefore always has a value, and an entry that is never assigned one
    /// carries 0. The amounts use the same integer-plus-exponent scheme.
    /// </summary>
    [Ep2XmlItem(Name = "InstallmentPayDataNoInstallments")]
    public class InstallmentPaymentDataPerNumberOfInstallments : Ep2Container
    {
        /// <summary>
        /// Effektiver Jahreszins als ganzzahliger Wert (AmountFormattingNoDecDigits)
        /// </summary>
        [Range(0, 99999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentAnnualPerc")]
        public int? AnnualPercentage { get; set; }

        /// <summary>
        /// Exponent des effektiven Jahreszinses.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentAnnualPercE")]
        public short? AnnualPercentageExponent { get; set; }

        /// <summary>
        /// ISO-4217-Währungscode (3-stellig)
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentCurrC")]
        public short? CurrencyCode { get; set; }

        /// <summary>
        /// ISO-4217-Währungsexponent
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentCurrE")]
        public short? CurrencyExponent { get; set; }

        /// <summary>
        /// Gesamte Gebühr(en) für die Ratenzahlung, die auf dem Beleg gedruckt werden soll.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentFee")]
        public long? FeeAmount { get; set; }

        /// <summary>
        /// Betrag der ersten Rate.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Installment1stAmt")]
        public long? FirstRateAmount { get; set; }

        /// <summary>
        /// Zinssatz als ganzzahliger Wert
        /// </summary>
        [Range(0, 99999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentInterestRate")]
        public int? InterestRate { get; set; }

        /// <summary>
        /// Exponent des Zinssatzes.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentInterestE")]
        public short? InterestRateExponent { get; set; }

        /// <summary>
        /// Betrag der Folgeraten.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentSubseqAmt")]
        public long? SubsequentRatesAmount { get; set; }

        /// <summary>
        /// Gesamtbetrag der Ratenzahlung.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentTotalAmt")]
        public long? TotalAmount { get; set; }

        /// <summary>
        /// Anzahl von Raten als ganzzahliger Wert
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "NoInstallments")]
        public short NumberOfInstallments { get; set; }
    }
}
