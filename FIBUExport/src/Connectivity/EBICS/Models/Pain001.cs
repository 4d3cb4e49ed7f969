using System;
using System.Xml.Serialization;

namespace FIBUExport.Connectivity.EBICS.Models.Pain001
{
    // Swiss credit transfer initiation (pain.001.001.03.ch.02), only the elements
    // Pain001Mapper reads. Unknown elements are skipped by DocumentDeserializer.

    [XmlRoot("Document", Namespace = Ns)]
    [XmlType(Namespace = Ns)]
    public class Pain001Document
    {
        public const string Ns = "http://www.six-interbank-clearing.com/de/pain.001.001.03.ch.02.xsd";

        public CustomerCreditTransferInitiationV03CH CstmrCdtTrfInitn { get; set; }
    }

    [XmlType(Namespace = Pain001Document.Ns)]
    public class CustomerCreditTransferInitiationV03CH
    {
        public GroupHeader32CH GrpHdr { get; set; }

        [XmlElement("PmtInf")]
        public PaymentInstructionInformation3CH[] PmtInf { get; set; }
    }

    [XmlType(Namespace = Pain001Document.Ns)]
    public class GroupHeader32CH
    {
        public string MsgId { get; set; }
    }

    [XmlType(Namespace = Pain001Document.Ns)]
    public class PaymentInstructionInformation3CH
    {
        public string PmtInfId { get; set; }

        [XmlElement(DataType = "date")]
        public DateTime ReqdExctnDt { get; set; }

        public CashAccount16CH DbtrAcct { get; set; }

        [XmlElement("CdtTrfTxInf")]
        public CreditTransferTransactionInformation10CH[] CdtTrfTxInf { get; set; }
    }

    [XmlType(Namespace = Pain001Document.Ns)]
    public class CashAccount16CH
    {
        public AccountIdentification4ChoiceCH Id { get; set; }
    }

    /// <summary>
    /// Either the IBAN or another identification.
    /// </summary>
    [XmlType(Namespace = Pain001Document.Ns)]
    public class AccountIdentification4ChoiceCH
    {
        [XmlElement("IBAN", typeof(string))]
        [XmlElement("Othr", typeof(GenericAccountIdentification1CH))]
        public object Item { get; set; }
    }

    [XmlType(Namespace = Pain001Document.Ns)]
    public class GenericAccountIdentification1CH
    {
        public string Id { get; set; }
    }

    [XmlType(Namespace = Pain001Document.Ns)]
    public class CreditTransferTransactionInformation10CH
    {
        public PaymentIdentification1 PmtId { get; set; }

        public AmountType3Choice Amt { get; set; }

        public CashAccount16CH CdtrAcct { get; set; }
    }

    [XmlType(Namespace = Pain001Document.Ns)]
    public class PaymentIdentification1
    {
        public string InstrId { get; set; }

        public string EndToEndId { get; set; }
    }

    /// <summary>
    /// Either the instructed amount or an equivalent amount.
    /// </summary>
    [XmlType(Namespace = Pain001Document.Ns)]
    public class AmountType3Choice
    {
        [XmlElement("InstdAmt", typeof(ActiveOrHistoricCurrencyAndAmount))]
        [XmlElement("EqvtAmt", typeof(EquivalentAmount2))]
        public object Item { get; set; }
    }

    [XmlType(Namespace = Pain001Document.Ns)]
    public class EquivalentAmount2
    {
        public ActiveOrHistoricCurrencyAndAmount Amt { get; set; }
    }

    [XmlType(Namespace = Pain001Document.Ns)]
    public class ActiveOrHistoricCurrencyAndAmount
    {
        [XmlAttribute]
        public string Ccy { get; set; }

        [XmlText]
        public decimal Value { get; set; }
    }
}
