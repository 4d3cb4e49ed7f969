// A payment booked against an open document (what PaymentProxy.Insert sends and the service returns).
namespace CyvoNo.PaymentService {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abacus.ch/cyvono/2007.00/debi/PaymentTypes")]
    public partial class PaymentComType {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long DocumentNumber { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long CustomerNumber { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal Amount { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Currency { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=4)]
        public System.DateTime PaymentDate { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string Text { get; set; }
    }
}
