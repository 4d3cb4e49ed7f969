// Service contract and message wrappers of the eLink 2.0 SOAP service that elink_v2_0PortTypeClient (Reference.cs) calls.
namespace Raldatec.Modules.WelmeZo.ELink {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://elink.ellelia.ch", ConfigurationName="ELink.elink_v2_0PortType")]
    public interface elink_v2_0PortType {

        [System.ServiceModel.OperationContractAttribute(Action="urn:anfordernMtanNeuversandLogon", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void anfordernMtanNeuversandLogon(Raldatec.Modules.WelmeZo.ELink.anfordernMtanNeuversandLogon request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:downloadDateien", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.downloadDateienResponse downloadDateien(Raldatec.Modules.WelmeZo.ELink.downloadDateienRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:aendernPasswort", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void aendernPasswort(Raldatec.Modules.WelmeZo.ELink.aendernPasswort request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:getDevisenkurse", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.getDevisenkurseResponse getDevisenkurse(Raldatec.Modules.WelmeZo.ELink.getDevisenkurseRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:downloadMultibankingMt942", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.downloadMultibankingMt942Response downloadMultibankingMt942(Raldatec.Modules.WelmeZo.ELink.downloadMultibankingMt942Request1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:aendernInitialPasswort", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void aendernInitialPasswort(Raldatec.Modules.WelmeZo.ELink.aendernInitialPasswort request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:bestaetigeZahlungen", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void bestaetigeZahlungen(Raldatec.Modules.WelmeZo.ELink.bestaetigeZahlungen request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:getMultibankingZahlungsdateiInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.getMultibankingZahlungsdateiInfoResponse1 getMultibankingZahlungsdateiInfo(Raldatec.Modules.WelmeZo.ELink.getMultibankingZahlungsdateiInfoRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:downloadMt940", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.downloadMt940Response1 downloadMt940(Raldatec.Modules.WelmeZo.ELink.downloadMt940Request1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:getDokumentUebersicht", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.getDokumentUebersichtResponse getDokumentUebersicht(Raldatec.Modules.WelmeZo.ELink.getDokumentUebersichtRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:deleteDatei", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void deleteDatei(Raldatec.Modules.WelmeZo.ELink.deleteDatei request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:downloadEsrTyp3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.downloadEsrTyp3Response1 downloadEsrTyp3(Raldatec.Modules.WelmeZo.ELink.downloadEsrTyp3Request1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:logon1Zertifikat", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.logon1ZertifikatResponse1 logon1Zertifikat(Raldatec.Modules.WelmeZo.ELink.logon1ZertifikatRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:logout", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void logout(Raldatec.Modules.WelmeZo.ELink.logout request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:getZahlungsdateiInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.getZahlungsdateiInfoResponse1 getZahlungsdateiInfo(Raldatec.Modules.WelmeZo.ELink.getZahlungsdateiInfoRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:downloadMultibankingMt940", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.downloadMultibankingMt940Response downloadMultibankingMt940(Raldatec.Modules.WelmeZo.ELink.downloadMultibankingMt940Request1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:uploadForderungen", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.uploadForderungenResponse1 uploadForderungen(Raldatec.Modules.WelmeZo.ELink.uploadForderungenRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:getAuftragId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.getAuftragIdResponse1 getAuftragId(Raldatec.Modules.WelmeZo.ELink.getAuftragIdRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:getMitteilungen", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.getMitteilungenResponse getMitteilungen(Raldatec.Modules.WelmeZo.ELink.getMitteilungenRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:deleteEinzelposten", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void deleteEinzelposten(Raldatec.Modules.WelmeZo.ELink.deleteEinzelposten request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:downloadDokument", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.downloadDokumentResponse1 downloadDokument(Raldatec.Modules.WelmeZo.ELink.downloadDokumentRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:auswaehlenLegitimationsmittel", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.auswaehlenLegitimationsmittelResponse1 auswaehlenLegitimationsmittel(Raldatec.Modules.WelmeZo.ELink.auswaehlenLegitimationsmittelRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:downloadMt515", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.downloadMt515Response downloadMt515(Raldatec.Modules.WelmeZo.ELink.downloadMt515Request1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:getAbholbareDateitypen", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.getAbholbareDateitypenResponse getAbholbareDateitypen(Raldatec.Modules.WelmeZo.ELink.getAbholbareDateitypenRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:uploadZahlungen", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.uploadZahlungenResponse1 uploadZahlungen(Raldatec.Modules.WelmeZo.ELink.uploadZahlungenRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:downloadMt942", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.downloadMt942Response1 downloadMt942(Raldatec.Modules.WelmeZo.ELink.downloadMt942Request1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:downloadEsrIpiXml", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.downloadEsrIpiXmlResponse1 downloadEsrIpiXml(Raldatec.Modules.WelmeZo.ELink.downloadEsrIpiXmlRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:downloadMt513", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.downloadMt513Response downloadMt513(Raldatec.Modules.WelmeZo.ELink.downloadMt513Request1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:logon2Tan", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.logon2TanResponse1 logon2Tan(Raldatec.Modules.WelmeZo.ELink.logon2TanRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:getForderungsdateiInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.getForderungsdateiInfoResponse1 getForderungsdateiInfo(Raldatec.Modules.WelmeZo.ELink.getForderungsdateiInfoRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:getGesendeteDateiUebersicht", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.getGesendeteDateiUebersichtResponse getGesendeteDateiUebersicht(Raldatec.Modules.WelmeZo.ELink.getGesendeteDateiUebersichtRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:logon2Zertifikat", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.logon2ZertifikatResponse1 logon2Zertifikat(Raldatec.Modules.WelmeZo.ELink.logon2ZertifikatRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:downloadMt535", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.downloadMt535Response downloadMt535(Raldatec.Modules.WelmeZo.ELink.downloadMt535Request1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:anfordernMtanNeuversand", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void anfordernMtanNeuversand(Raldatec.Modules.WelmeZo.ELink.anfordernMtanNeuversand request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:logon1Tan", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.logon1TanResponse1 logon1Tan(Raldatec.Modules.WelmeZo.ELink.logon1TanRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:uploadMultibankingZahlungen", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.uploadMultibankingZahlungenResponse1 uploadMultibankingZahlungen(Raldatec.Modules.WelmeZo.ELink.uploadMultibankingZahlungenRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:setKundenVertrag", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void setKundenVertrag(Raldatec.Modules.WelmeZo.ELink.setKundenVertrag request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:downloadMt536", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.downloadMt536Response downloadMt536(Raldatec.Modules.WelmeZo.ELink.downloadMt536Request1 request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:downloadMt537", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Raldatec.Modules.WelmeZo.ELink.downloadMt537Response downloadMt537(Raldatec.Modules.WelmeZo.ELink.downloadMt537Request1 request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadDateienRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.DownloadDateienRequest DownloadDateienRequest;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadDateienResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DownloadDateienResponse", Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("datei", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public Raldatec.Modules.WelmeZo.ELink.Datei[] DownloadDateienResponse1;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class aendernPasswort {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.AendernPasswortRequest AendernPasswortRequest;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getDevisenkurseRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.GetDevisenkurseRequest GetDevisenkurseRequest;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getDevisenkurseResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDevisenkurseResponse", Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("kurs", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public Raldatec.Modules.WelmeZo.ELink.Kurs[] GetDevisenkurseResponse1;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadMultibankingMt942Request1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.DownloadMultibankingMt942Request DownloadMultibankingMt942Request;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadMultibankingMt942Response {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DownloadMultibankingMt942Response", Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("datei", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public Raldatec.Modules.WelmeZo.ELink.Datei[] DownloadMultibankingMt942Response1;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class aendernInitialPasswort {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.AendernInitialPasswortRequest AendernInitialPasswortRequest;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class bestaetigeZahlungen {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.BestaetigeZahlungenRequest BestaetigeZahlungenRequest;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getMultibankingZahlungsdateiInfoRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.GetMultibankingZahlungsdateiInfoRequest GetMultibankingZahlungsdateiInfoRequest;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getMultibankingZahlungsdateiInfoResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.GetMultibankingZahlungsdateiInfoResponse GetMultibankingZahlungsdateiInfoResponse;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadMt940Request1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.DownloadMt940Request DownloadMt940Request;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadMt940Response1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.DownloadMt940Response DownloadMt940Response;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getDokumentUebersichtRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.GetDokumentUebersichtRequest GetDokumentUebersichtRequest;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getDokumentUebersichtResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDokumentUebersichtResponse", Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("dokument", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public Raldatec.Modules.WelmeZo.ELink.DokumentHeader[] GetDokumentUebersichtResponse1;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class deleteDatei {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.DeleteDateiRequest DeleteDateiRequest;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadEsrTyp3Request1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.DownloadEsrTyp3Request DownloadEsrTyp3Request;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadEsrTyp3Response1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.DownloadEsrTyp3Response DownloadEsrTyp3Response;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class logon1ZertifikatRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.Logon1ZertifikatRequest Logon1ZertifikatRequest;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class logon1ZertifikatResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.Logon1ZertifikatResponse Logon1ZertifikatResponse;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class logout {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.LogoutRequest LogoutRequest;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getZahlungsdateiInfoRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.GetZahlungsdateiInfoRequest GetZahlungsdateiInfoRequest;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getZahlungsdateiInfoResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.GetZahlungsdateiInfoResponse GetZahlungsdateiInfoResponse;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadMultibankingMt940Request1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.DownloadMultibankingMt940Request DownloadMultibankingMt940Request;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadMultibankingMt940Response {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DownloadMultibankingMt940Response", Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("datei", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public Raldatec.Modules.WelmeZo.ELink.Datei[] DownloadMultibankingMt940Response1;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class uploadForderungenRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.UploadForderungenRequest UploadForderungenRequest;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class uploadForderungenResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.UploadForderungenResponse UploadForderungenResponse;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getAuftragIdRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.GetAuftragIdRequest GetAuftragIdRequest;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getAuftragIdResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.GetAuftragIdResponse GetAuftragIdResponse;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getMitteilungenRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.GetMitteilungenRequest GetMitteilungenRequest;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getMitteilungenResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetMitteilungenResponse", Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("mitteilung", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public Raldatec.Modules.WelmeZo.ELink.Mitteilung[] GetMitteilungenResponse1;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class deleteEinzelposten {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.DeleteEinzelpostenRequest DeleteEinzelpostenRequest;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadDokumentRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.DownloadDokumentRequest DownloadDokumentRequest;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadDokumentResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.DownloadDokumentResponse DownloadDokumentResponse;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class auswaehlenLegitimationsmittelRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.AuswaehlenLegitimationsmittelRequest AuswaehlenLegitimationsmittelRequest;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class auswaehlenLegitimationsmittelResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.AuswaehlenLegitimationsmittelResponse AuswaehlenLegitimationsmittelResponse;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadMt515Request1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.DownloadMt515Request DownloadMt515Request;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadMt515Response {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DownloadMt515Response", Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("datei", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public Raldatec.Modules.WelmeZo.ELink.Datei[] DownloadMt515Response1;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getAbholbareDateitypenRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.GetAbholbareDateitypenRequest GetAbholbareDateitypenRequest;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getAbholbareDateitypenResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetAbholbareDateitypenResponse", Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("dateityp", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public string[] GetAbholbareDateitypenResponse1;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class uploadZahlungenRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.UploadZahlungenRequest UploadZahlungenRequest;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class uploadZahlungenResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.UploadZahlungenResponse UploadZahlungenResponse;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadMt942Request1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.DownloadMt942Request DownloadMt942Request;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadMt942Response1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.DownloadMt942Response DownloadMt942Response;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadEsrIpiXmlRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.DownloadEsrIpiXmlRequest DownloadEsrIpiXmlRequest;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadEsrIpiXmlResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.DownloadEsrIpiXmlResponse DownloadEsrIpiXmlResponse;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadMt513Request1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.DownloadMt513Request DownloadMt513Request;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadMt513Response {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DownloadMt513Response", Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("datei", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public Raldatec.Modules.WelmeZo.ELink.Datei[] DownloadMt513Response1;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class logon2TanRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.Logon2TanRequest Logon2TanRequest;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class logon2TanResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.Logon2TanResponse Logon2TanResponse;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getForderungsdateiInfoRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.GetForderungsdateiInfoRequest GetForderungsdateiInfoRequest;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getForderungsdateiInfoResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.GetForderungsdateiInfoResponse GetForderungsdateiInfoResponse;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getGesendeteDateiUebersichtRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.GetGesendeteDateiUebersichtRequest GetGesendeteDateiUebersichtRequest;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getGesendeteDateiUebersichtResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetGesendeteDateiUebersichtResponse", Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("datei", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public Raldatec.Modules.WelmeZo.ELink.GesendeteDatei[] GetGesendeteDateiUebersichtResponse1;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class logon2ZertifikatRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.Logon2ZertifikatRequest Logon2ZertifikatRequest;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class logon2ZertifikatResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.Logon2ZertifikatResponse Logon2ZertifikatResponse;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadMt535Request1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.DownloadMt535Request DownloadMt535Request;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadMt535Response {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DownloadMt535Response", Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("datei", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public Raldatec.Modules.WelmeZo.ELink.Datei[] DownloadMt535Response1;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class anfordernMtanNeuversand {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.AnfordernMtanNeuversandRequest AnfordernMtanNeuversandRequest;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class logon1TanRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.Logon1TanRequest Logon1TanRequest;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class logon1TanResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.Logon1TanResponse Logon1TanResponse;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class uploadMultibankingZahlungenRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.UploadMultibankingZahlungenRequest UploadMultibankingZahlungenRequest;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class uploadMultibankingZahlungenResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.UploadMultibankingZahlungenResponse UploadMultibankingZahlungenResponse;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class setKundenVertrag {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.SetKundenVertragRequest SetKundenVertragRequest;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadMt536Request1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.DownloadMt536Request DownloadMt536Request;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadMt536Response {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DownloadMt536Response", Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("datei", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public Raldatec.Modules.WelmeZo.ELink.Datei[] DownloadMt536Response1;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadMt537Request1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.DownloadMt537Request DownloadMt537Request;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadMt537Response {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DownloadMt537Response", Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("datei", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public Raldatec.Modules.WelmeZo.ELink.Datei[] DownloadMt537Response1;
    }
}
