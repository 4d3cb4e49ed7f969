// Request/response bodies and data types of the eLink 2.0 service that elink_v2_0PortTypeClient (Reference.cs) and DataLinkClient use;
// only the members the callers use.
namespace Raldatec.Modules.WelmeZo.ELink {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class Logon1ZertifikatRequest {

        [System.Xml.Serialization.XmlElementAttribute(Order=0, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string logonName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string software { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string version { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sprache { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class Logon1ZertifikatResponse {

        [System.Xml.Serialization.XmlElementAttribute(Order=0, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sessionId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=1, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public byte[] challenge { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class Logon2ZertifikatRequest : AuthenticatedRequest {

        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=0, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public byte[] signatur { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class Logon2ZertifikatResponse {

        [System.Xml.Serialization.XmlElementAttribute(Order=0, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sessionId { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class LogoutRequest : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class GetAuftragIdRequest : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class GetAuftragIdResponse {

        [System.Xml.Serialization.XmlElementAttribute(Order=0, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string auftragId { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class UploadZahlungenRequest : AuthenticatedRequest {

        [System.Xml.Serialization.XmlElementAttribute(Order=0, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string auftragId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dateiname { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public KomprimierungArt komprimierungArt { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=3, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public byte[] daten { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class UploadZahlungenResponse {

        [System.Xml.Serialization.XmlElementAttribute(Order=0, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ZahlungsdateiInfo zahlungsdateiInfo { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class GetZahlungsdateiInfoRequest : AuthenticatedRequest {

        [System.Xml.Serialization.XmlElementAttribute(Order=0, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string auftragId { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class GetZahlungsdateiInfoResponse {

        [System.Xml.Serialization.XmlElementAttribute(Order=0, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ZahlungsdateiInfo zahlungsdateiInfo { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class DownloadMt940Request : AuthenticatedRequest {

        [System.Xml.Serialization.XmlElementAttribute(Order=0, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string kontoNummer { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime zeitpunktVon { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zeitpunktVonSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime zeitpunktBis { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zeitpunktBisSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public KomprimierungArt komprimierungArt { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class DownloadMt940Response {

        [System.Xml.Serialization.XmlElementAttribute(Order=0, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Datei[] dateien { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class GetDokumentUebersichtRequest : AuthenticatedRequest {

        [System.Xml.Serialization.XmlElementAttribute(Order=0, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool nurNeue { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class DownloadDokumentRequest : AuthenticatedRequest {

        [System.Xml.Serialization.XmlElementAttribute(Order=0, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dokumentId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public KomprimierungArt komprimierungArt { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class DownloadDokumentResponse {

        [System.Xml.Serialization.XmlElementAttribute(Order=0, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Datei datei { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elink.ellelia.ch/xsd")]
    public partial class Datei {

        [System.Xml.Serialization.XmlElementAttribute(Order=0, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dateiname { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public KomprimierungArt komprimierungArt { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=2, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public byte[] inhalt { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elink.ellelia.ch/xsd")]
    public partial class DokumentHeader {

        [System.Xml.Serialization.XmlElementAttribute(Order=0, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dokumentId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dateiname { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elink.ellelia.ch/xsd")]
    public enum KomprimierungArt {
        KEINE,
        ZIP,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elink.ellelia.ch/xsd")]
    public partial class ZahlungsdateiInfo {

        [System.Xml.Serialization.XmlElementAttribute(Order=0, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long dateiId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dateiname { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DateiStatus dateiStatus { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long anzahlZahlungen { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime einlieferdatum { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=5, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal totalbetrag { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=6, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Meldung fehlermeldung { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=7, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Zahlungsgruppe[] zahlungsgruppen { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=8, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Zahlung[] zahlungen { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elink.ellelia.ch/xsd")]
    public partial class Zahlungsgruppe {

        [System.Xml.Serialization.XmlElementAttribute(Order=0, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PostenStatus zahlungStatus { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long anzahlZahlungen { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal totalbetrag { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string waehrungCode { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elink.ellelia.ch/xsd")]
    public partial class Zahlung {

        [System.Xml.Serialization.XmlElementAttribute(Order=0, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string zahlungId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PostenStatus zahlungStatus { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long sequenzId { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sequenzIdSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string referenznummer { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string auftraggeberId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=5, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string kundenId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=6, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string beguenstigter1 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=7, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string beguenstigter2 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=8, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string beguenstigter3 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=9, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string beguenstigter4 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=10, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string belastungskontoNummer { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=11, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime ausfuehrungsdatum { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=12, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string waehrungCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=13, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal betrag { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=14, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Meldung[] korrekturen { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=15, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Meldung[] warnungen { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=16, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Meldung[] fehler { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elink.ellelia.ch/xsd")]
    public enum DateiStatus {
        InVerarbeitung,
        Verarbeitet,
        Fehlerhaft,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elink.ellelia.ch/xsd")]
    public enum PostenStatus {
        InArbeit,
        Ausgefuehrt,
        Fehlerhaft,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class AendernInitialPasswortRequest : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class AendernPasswortRequest : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class AnfordernMtanNeuversandRequest : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class AuswaehlenLegitimationsmittelRequest : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class BestaetigeZahlungenRequest : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class DeleteDateiRequest : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class DeleteEinzelpostenRequest : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class DownloadEsrIpiXmlRequest : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class DownloadEsrTyp3Request : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class DownloadMt513Request : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class DownloadMt515Request : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class DownloadMt535Request : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class DownloadMt536Request : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class DownloadMt537Request : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class DownloadMt942Request : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class DownloadMultibankingMt940Request : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class DownloadMultibankingMt942Request : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class GetAbholbareDateitypenRequest : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class GetDevisenkurseRequest : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class GetForderungsdateiInfoRequest : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class GetGesendeteDateiUebersichtRequest : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class GetMitteilungenRequest : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class GetMultibankingZahlungsdateiInfoRequest : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class SetKundenVertragRequest : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class UploadForderungenRequest : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class UploadMultibankingZahlungenRequest : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class Logon2TanRequest : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class Logon1TanRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class AuswaehlenLegitimationsmittelResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class DownloadEsrIpiXmlResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class DownloadEsrTyp3Response {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class DownloadMt942Response {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class GetForderungsdateiInfoResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class GetMultibankingZahlungsdateiInfoResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class Logon1TanResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class Logon2TanResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class UploadForderungenResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class UploadMultibankingZahlungenResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elink.ellelia.ch/xsd")]
    public partial class Kurs {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elink.ellelia.ch/xsd")]
    public partial class Mitteilung {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elink.ellelia.ch/xsd")]
    public partial class GesendeteDatei {
    }
}
