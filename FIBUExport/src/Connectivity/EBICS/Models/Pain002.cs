using System;
using System.Xml.Serialization;

namespace FIBUExport.Connectivity.EBICS.Models.Pain002
{
    // Swiss payment status report (pain.002.001.03.ch.02), only the elements Pain002Mapper
    // reads. Unknown elements are skipped by DocumentDeserializer.

    [XmlRoot("Document", Namespace = Ns)]
    [XmlType(Namespace = Ns)]
    public class Pain002Document
    {
        public const string Ns = "http://www.six-interbank-clearing.com/de/pain.002.001.03.ch.02.xsd";

        public CustomerPaymentStatusReportV03CH CstmrPmtStsRpt { get; set; }
    }

    [XmlType(Namespace = Pain002Document.Ns)]
    public class CustomerPaymentStatusReportV03CH
    {
        public GroupHeader36 GrpHdr { get; set; }

        public OriginalGroupInformation20CH OrgnlGrpInfAndSts { get; set; }

        [XmlElement("OrgnlPmtInfAndSts")]
        public OriginalPaymentInstruction[] OrgnlPmtInfAndSts { get; set; }
    }

    [XmlType(Namespace = Pain002Document.Ns)]
    public class GroupHeader36
    {
        public DateTime CreDtTm { get; set; }
    }

    [XmlType(Namespace = Pain002Document.Ns)]
    public class OriginalGroupInformation20CH
    {
        public string OrgnlMsgId { get; set; }

        public PaymentGroupStatus GrpSts { get; set; }

        [XmlIgnore]
        public bool GrpStsSpecified { get; set; }
    }

    [XmlType(Namespace = Pain002Document.Ns)]
    public class OriginalPaymentInstruction
    {
        public string OrgnlPmtInfId { get; set; }

        public PaymentGroupStatus PmtInfSts { get; set; }

        [XmlElement("StsRsnInf")]
        public StatusReasonInformation8[] StsRsnInf { get; set; }
    }

    [XmlType(Namespace = Pain002Document.Ns)]
    public class StatusReasonInformation8
    {
        public StatusReason6Choice Rsn { get; set; }

        [XmlElement("AddtlInf")]
        public string[] AddtlInf { get; set; }
    }

    /// <summary>
    /// The reason as ISO code or as proprietary text.
    /// </summary>
    [XmlType(Namespace = Pain002Document.Ns)]
    public class StatusReason6Choice
    {
        public string Cd { get; set; }

        public string Prtry { get; set; }

        [XmlIgnore]
        public object Item
        {
            get { return (object)Cd ?? Prtry; }
        }
    }

    /// <summary>
    /// ISO 20022 transaction group status codes.
    /// </summary>
    [XmlType(Namespace = Pain002Document.Ns)]
    public enum PaymentGroupStatus
    {
        ACCP,
        ACSC,
        ACSP,
        ACTC,
        ACWC,
        PART,
        PDNG,
        RCVD,
        RJCT
    }
}
