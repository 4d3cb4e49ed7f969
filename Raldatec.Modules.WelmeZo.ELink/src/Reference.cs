using Raldatec.Modules.WelmeZo.ELink;

namespace Raldatec.Modules.WelmeZo.ELink {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    public partial class elink_v2_0PortTypeClient : System.ServiceModel.ClientBase<Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType>, Raldatec.Modules.WelmeZo.ELink.IDataLink20, Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType {

        public elink_v2_0PortTypeClient() {
        }

        public elink_v2_0PortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public elink_v2_0PortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public elink_v2_0PortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public elink_v2_0PortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.anfordernMtanNeuversandLogon(Raldatec.Modules.WelmeZo.ELink.anfordernMtanNeuversandLogon request) {
            base.Channel.anfordernMtanNeuversandLogon(request);
        }

        public void anfordernMtanNeuversandLogon(Raldatec.Modules.WelmeZo.ELink.AnfordernMtanNeuversandLogonRequest AnfordernMtanNeuversandLogonRequest) {
            Raldatec.Modules.WelmeZo.ELink.anfordernMtanNeuversandLogon inValue = new Raldatec.Modules.WelmeZo.ELink.anfordernMtanNeuversandLogon();
            inValue.AnfordernMtanNeuversandLogonRequest = AnfordernMtanNeuversandLogonRequest;
            ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).anfordernMtanNeuversandLogon(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.downloadDateienResponse Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.downloadDateien(Raldatec.Modules.WelmeZo.ELink.downloadDateienRequest1 request) {
            return base.Channel.downloadDateien(request);
        }

        public Raldatec.Modules.WelmeZo.ELink.Datei[] downloadDateien(Raldatec.Modules.WelmeZo.ELink.DownloadDateienRequest DownloadDateienRequest) {
            Raldatec.Modules.WelmeZo.ELink.downloadDateienRequest1 inValue = new Raldatec.Modules.WelmeZo.ELink.downloadDateienRequest1();
            inValue.DownloadDateienRequest = DownloadDateienRequest;
            Raldatec.Modules.WelmeZo.ELink.downloadDateienResponse retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).downloadDateien(inValue);
            return retVal.DownloadDateienResponse1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.aendernPasswort(Raldatec.Modules.WelmeZo.ELink.aendernPasswort request) {
            base.Channel.aendernPasswort(request);
        }

        public void aendernPasswort(Raldatec.Modules.WelmeZo.ELink.AendernPasswortRequest AendernPasswortRequest) {
            Raldatec.Modules.WelmeZo.ELink.aendernPasswort inValue = new Raldatec.Modules.WelmeZo.ELink.aendernPasswort();
            inValue.AendernPasswortRequest = AendernPasswortRequest;
            ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).aendernPasswort(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.getDevisenkurseResponse Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.getDevisenkurse(Raldatec.Modules.WelmeZo.ELink.getDevisenkurseRequest1 request) {
            return base.Channel.getDevisenkurse(request);
        }

        public Raldatec.Modules.WelmeZo.ELink.Kurs[] getDevisenkurse(Raldatec.Modules.WelmeZo.ELink.GetDevisenkurseRequest GetDevisenkurseRequest) {
            Raldatec.Modules.WelmeZo.ELink.getDevisenkurseRequest1 inValue = new Raldatec.Modules.WelmeZo.ELink.getDevisenkurseRequest1();
            inValue.GetDevisenkurseRequest = GetDevisenkurseRequest;
            Raldatec.Modules.WelmeZo.ELink.getDevisenkurseResponse retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).getDevisenkurse(inValue);
            return retVal.GetDevisenkurseResponse1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.downloadMultibankingMt942Response Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.downloadMultibankingMt942(Raldatec.Modules.WelmeZo.ELink.downloadMultibankingMt942Request1 request) {
            return base.Channel.downloadMultibankingMt942(request);
        }

        public Raldatec.Modules.WelmeZo.ELink.Datei[] downloadMultibankingMt942(Raldatec.Modules.WelmeZo.ELink.DownloadMultibankingMt942Request DownloadMultibankingMt942Request) {
            Raldatec.Modules.WelmeZo.ELink.downloadMultibankingMt942Request1 inValue = new Raldatec.Modules.WelmeZo.ELink.downloadMultibankingMt942Request1();
            inValue.DownloadMultibankingMt942Request = DownloadMultibankingMt942Request;
            Raldatec.Modules.WelmeZo.ELink.downloadMultibankingMt942Response retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).downloadMultibankingMt942(inValue);
            return retVal.DownloadMultibankingMt942Response1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.aendernInitialPasswort(Raldatec.Modules.WelmeZo.ELink.aendernInitialPasswort request) {
            base.Channel.aendernInitialPasswort(request);
        }

        public void aendernInitialPasswort(Raldatec.Modules.WelmeZo.ELink.AendernInitialPasswortRequest AendernInitialPasswortRequest) {
            Raldatec.Modules.WelmeZo.ELink.aendernInitialPasswort inValue = new Raldatec.Modules.WelmeZo.ELink.aendernInitialPasswort();
            inValue.AendernInitialPasswortRequest = AendernInitialPasswortRequest;
            ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).aendernInitialPasswort(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.bestaetigeZahlungen(Raldatec.Modules.WelmeZo.ELink.bestaetigeZahlungen request) {
            base.Channel.bestaetigeZahlungen(request);
        }

        public void bestaetigeZahlungen(Raldatec.Modules.WelmeZo.ELink.BestaetigeZahlungenRequest BestaetigeZahlungenRequest) {
            Raldatec.Modules.WelmeZo.ELink.bestaetigeZahlungen inValue = new Raldatec.Modules.WelmeZo.ELink.bestaetigeZahlungen();
            inValue.BestaetigeZahlungenRequest = BestaetigeZahlungenRequest;
            ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).bestaetigeZahlungen(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.getMultibankingZahlungsdateiInfoResponse1 Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.getMultibankingZahlungsdateiInfo(Raldatec.Modules.WelmeZo.ELink.getMultibankingZahlungsdateiInfoRequest1 request) {
            return base.Channel.getMultibankingZahlungsdateiInfo(request);
        }

        public Raldatec.Modules.WelmeZo.ELink.GetMultibankingZahlungsdateiInfoResponse getMultibankingZahlungsdateiInfo(Raldatec.Modules.WelmeZo.ELink.GetMultibankingZahlungsdateiInfoRequest GetMultibankingZahlungsdateiInfoRequest) {
            Raldatec.Modules.WelmeZo.ELink.getMultibankingZahlungsdateiInfoRequest1 inValue = new Raldatec.Modules.WelmeZo.ELink.getMultibankingZahlungsdateiInfoRequest1();
            inValue.GetMultibankingZahlungsdateiInfoRequest = GetMultibankingZahlungsdateiInfoRequest;
            Raldatec.Modules.WelmeZo.ELink.getMultibankingZahlungsdateiInfoResponse1 retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).getMultibankingZahlungsdateiInfo(inValue);
            return retVal.GetMultibankingZahlungsdateiInfoResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.downloadMt940Response1 Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.downloadMt940(Raldatec.Modules.WelmeZo.ELink.downloadMt940Request1 request) {
            return base.Channel.downloadMt940(request);
        }

        public Raldatec.Modules.WelmeZo.ELink.DownloadMt940Response downloadMt940(Raldatec.Modules.WelmeZo.ELink.DownloadMt940Request DownloadMt940Request) {
            Raldatec.Modules.WelmeZo.ELink.downloadMt940Request1 inValue = new Raldatec.Modules.WelmeZo.ELink.downloadMt940Request1();
            inValue.DownloadMt940Request = DownloadMt940Request;
            Raldatec.Modules.WelmeZo.ELink.downloadMt940Response1 retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).downloadMt940(inValue);
            return retVal.DownloadMt940Response;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.getDokumentUebersichtResponse Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.getDokumentUebersicht(Raldatec.Modules.WelmeZo.ELink.getDokumentUebersichtRequest1 request) {
            return base.Channel.getDokumentUebersicht(request);
        }

        public Raldatec.Modules.WelmeZo.ELink.DokumentHeader[] getDokumentUebersicht(Raldatec.Modules.WelmeZo.ELink.GetDokumentUebersichtRequest GetDokumentUebersichtRequest) {
            Raldatec.Modules.WelmeZo.ELink.getDokumentUebersichtRequest1 inValue = new Raldatec.Modules.WelmeZo.ELink.getDokumentUebersichtRequest1();
            inValue.GetDokumentUebersichtRequest = GetDokumentUebersichtRequest;
            Raldatec.Modules.WelmeZo.ELink.getDokumentUebersichtResponse retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).getDokumentUebersicht(inValue);
            return retVal.GetDokumentUebersichtResponse1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.deleteDatei(Raldatec.Modules.WelmeZo.ELink.deleteDatei request) {
            base.Channel.deleteDatei(request);
        }

        public void deleteDatei(Raldatec.Modules.WelmeZo.ELink.DeleteDateiRequest DeleteDateiRequest) {
            Raldatec.Modules.WelmeZo.ELink.deleteDatei inValue = new Raldatec.Modules.WelmeZo.ELink.deleteDatei();
            inValue.DeleteDateiRequest = DeleteDateiRequest;
            ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).deleteDatei(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.downloadEsrTyp3Response1 Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.downloadEsrTyp3(Raldatec.Modules.WelmeZo.ELink.downloadEsrTyp3Request1 request) {
            return base.Channel.downloadEsrTyp3(request);
        }

        public Raldatec.Modules.WelmeZo.ELink.DownloadEsrTyp3Response downloadEsrTyp3(Raldatec.Modules.WelmeZo.ELink.DownloadEsrTyp3Request DownloadEsrTyp3Request) {
            Raldatec.Modules.WelmeZo.ELink.downloadEsrTyp3Request1 inValue = new Raldatec.Modules.WelmeZo.ELink.downloadEsrTyp3Request1();
            inValue.DownloadEsrTyp3Request = DownloadEsrTyp3Request;
            Raldatec.Modules.WelmeZo.ELink.downloadEsrTyp3Response1 retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).downloadEsrTyp3(inValue);
            return retVal.DownloadEsrTyp3Response;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.logon1ZertifikatResponse1 Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.logon1Zertifikat(Raldatec.Modules.WelmeZo.ELink.logon1ZertifikatRequest1 request) {
            return base.Channel.logon1Zertifikat(request);
        }

        public Raldatec.Modules.WelmeZo.ELink.Logon1ZertifikatResponse logon1Zertifikat(Raldatec.Modules.WelmeZo.ELink.Logon1ZertifikatRequest Logon1ZertifikatRequest) {
            Raldatec.Modules.WelmeZo.ELink.logon1ZertifikatRequest1 inValue = new Raldatec.Modules.WelmeZo.ELink.logon1ZertifikatRequest1();
            inValue.Logon1ZertifikatRequest = Logon1ZertifikatRequest;
            Raldatec.Modules.WelmeZo.ELink.logon1ZertifikatResponse1 retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).logon1Zertifikat(inValue);
            return retVal.Logon1ZertifikatResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.logout(Raldatec.Modules.WelmeZo.ELink.logout request) {
            base.Channel.logout(request);
        }

        public void logout(Raldatec.Modules.WelmeZo.ELink.LogoutRequest LogoutRequest) {
            Raldatec.Modules.WelmeZo.ELink.logout inValue = new Raldatec.Modules.WelmeZo.ELink.logout();
            inValue.LogoutRequest = LogoutRequest;
            ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).logout(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.getZahlungsdateiInfoResponse1 Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.getZahlungsdateiInfo(Raldatec.Modules.WelmeZo.ELink.getZahlungsdateiInfoRequest1 request) {
            return base.Channel.getZahlungsdateiInfo(request);
        }

        public Raldatec.Modules.WelmeZo.ELink.GetZahlungsdateiInfoResponse getZahlungsdateiInfo(Raldatec.Modules.WelmeZo.ELink.GetZahlungsdateiInfoRequest GetZahlungsdateiInfoRequest) {
            Raldatec.Modules.WelmeZo.ELink.getZahlungsdateiInfoRequest1 inValue = new Raldatec.Modules.WelmeZo.ELink.getZahlungsdateiInfoRequest1();
            inValue.GetZahlungsdateiInfoRequest = GetZahlungsdateiInfoRequest;
            Raldatec.Modules.WelmeZo.ELink.getZahlungsdateiInfoResponse1 retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).getZahlungsdateiInfo(inValue);
            return retVal.GetZahlungsdateiInfoResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.downloadMultibankingMt940Response Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.downloadMultibankingMt940(Raldatec.Modules.WelmeZo.ELink.downloadMultibankingMt940Request1 request) {
            return base.Channel.downloadMultibankingMt940(request);
        }

        public Raldatec.Modules.WelmeZo.ELink.Datei[] downloadMultibankingMt940(Raldatec.Modules.WelmeZo.ELink.DownloadMultibankingMt940Request DownloadMultibankingMt940Request) {
            Raldatec.Modules.WelmeZo.ELink.downloadMultibankingMt940Request1 inValue = new Raldatec.Modules.WelmeZo.ELink.downloadMultibankingMt940Request1();
            inValue.DownloadMultibankingMt940Request = DownloadMultibankingMt940Request;
            Raldatec.Modules.WelmeZo.ELink.downloadMultibankingMt940Response retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).downloadMultibankingMt940(inValue);
            return retVal.DownloadMultibankingMt940Response1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.uploadForderungenResponse1 Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.uploadForderungen(Raldatec.Modules.WelmeZo.ELink.uploadForderungenRequest1 request) {
            return base.Channel.uploadForderungen(request);
        }

        public Raldatec.Modules.WelmeZo.ELink.UploadForderungenResponse uploadForderungen(Raldatec.Modules.WelmeZo.ELink.UploadForderungenRequest UploadForderungenRequest) {
            Raldatec.Modules.WelmeZo.ELink.uploadForderungenRequest1 inValue = new Raldatec.Modules.WelmeZo.ELink.uploadForderungenRequest1();
            inValue.UploadForderungenRequest = UploadForderungenRequest;
            Raldatec.Modules.WelmeZo.ELink.uploadForderungenResponse1 retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).uploadForderungen(inValue);
            return retVal.UploadForderungenResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.getAuftragIdResponse1 Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.getAuftragId(Raldatec.Modules.WelmeZo.ELink.getAuftragIdRequest1 request) {
            return base.Channel.getAuftragId(request);
        }

        public Raldatec.Modules.WelmeZo.ELink.GetAuftragIdResponse getAuftragId(Raldatec.Modules.WelmeZo.ELink.GetAuftragIdRequest GetAuftragIdRequest) {
            Raldatec.Modules.WelmeZo.ELink.getAuftragIdRequest1 inValue = new Raldatec.Modules.WelmeZo.ELink.getAuftragIdRequest1();
            inValue.GetAuftragIdRequest = GetAuftragIdRequest;
            Raldatec.Modules.WelmeZo.ELink.getAuftragIdResponse1 retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).getAuftragId(inValue);
            return retVal.GetAuftragIdResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.getMitteilungenResponse Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.getMitteilungen(Raldatec.Modules.WelmeZo.ELink.getMitteilungenRequest1 request) {
            return base.Channel.getMitteilungen(request);
        }

        public Raldatec.Modules.WelmeZo.ELink.Mitteilung[] getMitteilungen(Raldatec.Modules.WelmeZo.ELink.GetMitteilungenRequest GetMitteilungenRequest) {
            Raldatec.Modules.WelmeZo.ELink.getMitteilungenRequest1 inValue = new Raldatec.Modules.WelmeZo.ELink.getMitteilungenRequest1();
            inValue.GetMitteilungenRequest = GetMitteilungenRequest;
            Raldatec.Modules.WelmeZo.ELink.getMitteilungenResponse retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).getMitteilungen(inValue);
            return retVal.GetMitteilungenResponse1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.deleteEinzelposten(Raldatec.Modules.WelmeZo.ELink.deleteEinzelposten request) {
            base.Channel.deleteEinzelposten(request);
        }

        public void deleteEinzelposten(Raldatec.Modules.WelmeZo.ELink.DeleteEinzelpostenRequest DeleteEinzelpostenRequest) {
            Raldatec.Modules.WelmeZo.ELink.deleteEinzelposten inValue = new Raldatec.Modules.WelmeZo.ELink.deleteEinzelposten();
            inValue.DeleteEinzelpostenRequest = DeleteEinzelpostenRequest;
            ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).deleteEinzelposten(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.downloadDokumentResponse1 Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.downloadDokument(Raldatec.Modules.WelmeZo.ELink.downloadDokumentRequest1 request) {
            return base.Channel.downloadDokument(request);
        }

        public Raldatec.Modules.WelmeZo.ELink.DownloadDokumentResponse downloadDokument(Raldatec.Modules.WelmeZo.ELink.DownloadDokumentRequest DownloadDokumentRequest) {
            Raldatec.Modules.WelmeZo.ELink.downloadDokumentRequest1 inValue = new Raldatec.Modules.WelmeZo.ELink.downloadDokumentRequest1();
            inValue.DownloadDokumentRequest = DownloadDokumentRequest;
            Raldatec.Modules.WelmeZo.ELink.downloadDokumentResponse1 retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).downloadDokument(inValue);
            return retVal.DownloadDokumentResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.auswaehlenLegitimationsmittelResponse1 Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.auswaehlenLegitimationsmittel(Raldatec.Modules.WelmeZo.ELink.auswaehlenLegitimationsmittelRequest1 request) {
            return base.Channel.auswaehlenLegitimationsmittel(request);
        }

        public Raldatec.Modules.WelmeZo.ELink.AuswaehlenLegitimationsmittelResponse auswaehlenLegitimationsmittel(Raldatec.Modules.WelmeZo.ELink.AuswaehlenLegitimationsmittelRequest AuswaehlenLegitimationsmittelRequest) {
            Raldatec.Modules.WelmeZo.ELink.auswaehlenLegitimationsmittelRequest1 inValue = new Raldatec.Modules.WelmeZo.ELink.auswaehlenLegitimationsmittelRequest1();
            inValue.AuswaehlenLegitimationsmittelRequest = AuswaehlenLegitimationsmittelRequest;
            Raldatec.Modules.WelmeZo.ELink.auswaehlenLegitimationsmittelResponse1 retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).auswaehlenLegitimationsmittel(inValue);
            return retVal.AuswaehlenLegitimationsmittelResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.downloadMt515Response Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.downloadMt515(Raldatec.Modules.WelmeZo.ELink.downloadMt515Request1 request) {
            return base.Channel.downloadMt515(request);
        }

        public Raldatec.Modules.WelmeZo.ELink.Datei[] downloadMt515(Raldatec.Modules.WelmeZo.ELink.DownloadMt515Request DownloadMt515Request) {
            Raldatec.Modules.WelmeZo.ELink.downloadMt515Request1 inValue = new Raldatec.Modules.WelmeZo.ELink.downloadMt515Request1();
            inValue.DownloadMt515Request = DownloadMt515Request;
            Raldatec.Modules.WelmeZo.ELink.downloadMt515Response retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).downloadMt515(inValue);
            return retVal.DownloadMt515Response1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.getAbholbareDateitypenResponse Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.getAbholbareDateitypen(Raldatec.Modules.WelmeZo.ELink.getAbholbareDateitypenRequest1 request) {
            return base.Channel.getAbholbareDateitypen(request);
        }

        public string[] getAbholbareDateitypen(Raldatec.Modules.WelmeZo.ELink.GetAbholbareDateitypenRequest GetAbholbareDateitypenRequest) {
            Raldatec.Modules.WelmeZo.ELink.getAbholbareDateitypenRequest1 inValue = new Raldatec.Modules.WelmeZo.ELink.getAbholbareDateitypenRequest1();
            inValue.GetAbholbareDateitypenRequest = GetAbholbareDateitypenRequest;
            Raldatec.Modules.WelmeZo.ELink.getAbholbareDateitypenResponse retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).getAbholbareDateitypen(inValue);
            return retVal.GetAbholbareDateitypenResponse1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.uploadZahlungenResponse1 Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.uploadZahlungen(Raldatec.Modules.WelmeZo.ELink.uploadZahlungenRequest1 request) {
            return base.Channel.uploadZahlungen(request);
        }

        public Raldatec.Modules.WelmeZo.ELink.UploadZahlungenResponse uploadZahlungen(Raldatec.Modules.WelmeZo.ELink.UploadZahlungenRequest UploadZahlungenRequest) {
            Raldatec.Modules.WelmeZo.ELink.uploadZahlungenRequest1 inValue = new Raldatec.Modules.WelmeZo.ELink.uploadZahlungenRequest1();
            inValue.UploadZahlungenRequest = UploadZahlungenRequest;
            Raldatec.Modules.WelmeZo.ELink.uploadZahlungenResponse1 retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).uploadZahlungen(inValue);
            return retVal.UploadZahlungenResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.downloadMt942Response1 Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.downloadMt942(Raldatec.Modules.WelmeZo.ELink.downloadMt942Request1 request) {
            return base.Channel.downloadMt942(request);
        }

        public Raldatec.Modules.WelmeZo.ELink.DownloadMt942Response downloadMt942(Raldatec.Modules.WelmeZo.ELink.DownloadMt942Request DownloadMt942Request) {
            Raldatec.Modules.WelmeZo.ELink.downloadMt942Request1 inValue = new Raldatec.Modules.WelmeZo.ELink.downloadMt942Request1();
            inValue.DownloadMt942Request = DownloadMt942Request;
            Raldatec.Modules.WelmeZo.ELink.downloadMt942Response1 retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).downloadMt942(inValue);
            return retVal.DownloadMt942Response;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.downloadEsrIpiXmlResponse1 Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.downloadEsrIpiXml(Raldatec.Modules.WelmeZo.ELink.downloadEsrIpiXmlRequest1 request) {
            return base.Channel.downloadEsrIpiXml(request);
        }

        public Raldatec.Modules.WelmeZo.ELink.DownloadEsrIpiXmlResponse downloadEsrIpiXml(Raldatec.Modules.WelmeZo.ELink.DownloadEsrIpiXmlRequest DownloadEsrIpiXmlRequest) {
            Raldatec.Modules.WelmeZo.ELink.downloadEsrIpiXmlRequest1 inValue = new Raldatec.Modules.WelmeZo.ELink.downloadEsrIpiXmlRequest1();
            inValue.DownloadEsrIpiXmlRequest = DownloadEsrIpiXmlRequest;
            Raldatec.Modules.WelmeZo.ELink.downloadEsrIpiXmlResponse1 retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).downloadEsrIpiXml(inValue);
            return retVal.DownloadEsrIpiXmlResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.downloadMt513Response Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.downloadMt513(Raldatec.Modules.WelmeZo.ELink.downloadMt513Request1 request) {
            return base.Channel.downloadMt513(request);
        }

        public Raldatec.Modules.WelmeZo.ELink.Datei[] downloadMt513(Raldatec.Modules.WelmeZo.ELink.DownloadMt513Request DownloadMt513Request) {
            Raldatec.Modules.WelmeZo.ELink.downloadMt513Request1 inValue = new Raldatec.Modules.WelmeZo.ELink.downloadMt513Request1();
            inValue.DownloadMt513Request = DownloadMt513Request;
            Raldatec.Modules.WelmeZo.ELink.downloadMt513Response retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).downloadMt513(inValue);
            return retVal.DownloadMt513Response1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.logon2TanResponse1 Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.logon2Tan(Raldatec.Modules.WelmeZo.ELink.logon2TanRequest1 request) {
            return base.Channel.logon2Tan(request);
        }

        public Raldatec.Modules.WelmeZo.ELink.Logon2TanResponse logon2Tan(Raldatec.Modules.WelmeZo.ELink.Logon2TanRequest Logon2TanRequest) {
            Raldatec.Modules.WelmeZo.ELink.logon2TanRequest1 inValue = new Raldatec.Modules.WelmeZo.ELink.logon2TanRequest1();
            inValue.Logon2TanRequest = Logon2TanRequest;
            Raldatec.Modules.WelmeZo.ELink.logon2TanResponse1 retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).logon2Tan(inValue);
            return retVal.Logon2TanResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.getForderungsdateiInfoResponse1 Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.getForderungsdateiInfo(Raldatec.Modules.WelmeZo.ELink.getForderungsdateiInfoRequest1 request) {
            return base.Channel.getForderungsdateiInfo(request);
        }

        public Raldatec.Modules.WelmeZo.ELink.GetForderungsdateiInfoResponse getForderungsdateiInfo(Raldatec.Modules.WelmeZo.ELink.GetForderungsdateiInfoRequest GetForderungsdateiInfoRequest) {
            Raldatec.Modules.WelmeZo.ELink.getForderungsdateiInfoRequest1 inValue = new Raldatec.Modules.WelmeZo.ELink.getForderungsdateiInfoRequest1();
            inValue.GetForderungsdateiInfoRequest = GetForderungsdateiInfoRequest;
            Raldatec.Modules.WelmeZo.ELink.getForderungsdateiInfoResponse1 retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).getForderungsdateiInfo(inValue);
            return retVal.GetForderungsdateiInfoResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.getGesendeteDateiUebersichtResponse Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.getGesendeteDateiUebersicht(Raldatec.Modules.WelmeZo.ELink.getGesendeteDateiUebersichtRequest1 request) {
            return base.Channel.getGesendeteDateiUebersicht(request);
        }

        public Raldatec.Modules.WelmeZo.ELink.GesendeteDatei[] getGesendeteDateiUebersicht(Raldatec.Modules.WelmeZo.ELink.GetGesendeteDateiUebersichtRequest GetGesendeteDateiUebersichtRequest) {
            Raldatec.Modules.WelmeZo.ELink.getGesendeteDateiUebersichtRequest1 inValue = new Raldatec.Modules.WelmeZo.ELink.getGesendeteDateiUebersichtRequest1();
            inValue.GetGesendeteDateiUebersichtRequest = GetGesendeteDateiUebersichtRequest;
            Raldatec.Modules.WelmeZo.ELink.getGesendeteDateiUebersichtResponse retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).getGesendeteDateiUebersicht(inValue);
            return retVal.GetGesendeteDateiUebersichtResponse1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.logon2ZertifikatResponse1 Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.logon2Zertifikat(Raldatec.Modules.WelmeZo.ELink.logon2ZertifikatRequest1 request) {
            return base.Channel.logon2Zertifikat(request);
        }

        public Raldatec.Modules.WelmeZo.ELink.Logon2ZertifikatResponse logon2Zertifikat(Raldatec.Modules.WelmeZo.ELink.Logon2ZertifikatRequest Logon2ZertifikatRequest) {
            Raldatec.Modules.WelmeZo.ELink.logon2ZertifikatRequest1 inValue = new Raldatec.Modules.WelmeZo.ELink.logon2ZertifikatRequest1();
            inValue.Logon2ZertifikatRequest = Logon2ZertifikatRequest;
            Raldatec.Modules.WelmeZo.ELink.logon2ZertifikatResponse1 retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).logon2Zertifikat(inValue);
            return retVal.Logon2ZertifikatResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.downloadMt535Response Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.downloadMt535(Raldatec.Modules.WelmeZo.ELink.downloadMt535Request1 request) {
            return base.Channel.downloadMt535(request);
        }

        public Raldatec.Modules.WelmeZo.ELink.Datei[] downloadMt535(Raldatec.Modules.WelmeZo.ELink.DownloadMt535Request DownloadMt535Request) {
            Raldatec.Modules.WelmeZo.ELink.downloadMt535Request1 inValue = new Raldatec.Modules.WelmeZo.ELink.downloadMt535Request1();
            inValue.DownloadMt535Request = DownloadMt535Request;
            Raldatec.Modules.WelmeZo.ELink.downloadMt535Response retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).downloadMt535(inValue);
            return retVal.DownloadMt535Response1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.anfordernMtanNeuversand(Raldatec.Modules.WelmeZo.ELink.anfordernMtanNeuversand request) {
            base.Channel.anfordernMtanNeuversand(request);
        }

        public void anfordernMtanNeuversand(Raldatec.Modules.WelmeZo.ELink.AnfordernMtanNeuversandRequest AnfordernMtanNeuversandRequest) {
            Raldatec.Modules.WelmeZo.ELink.anfordernMtanNeuversand inValue = new Raldatec.Modules.WelmeZo.ELink.anfordernMtanNeuversand();
            inValue.AnfordernMtanNeuversandRequest = AnfordernMtanNeuversandRequest;
            ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).anfordernMtanNeuversand(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.logon1TanResponse1 Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.logon1Tan(Raldatec.Modules.WelmeZo.ELink.logon1TanRequest1 request) {
            return base.Channel.logon1Tan(request);
        }

        public Raldatec.Modules.WelmeZo.ELink.Logon1TanResponse logon1Tan(Raldatec.Modules.WelmeZo.ELink.Logon1TanRequest Logon1TanRequest) {
            Raldatec.Modules.WelmeZo.ELink.logon1TanRequest1 inValue = new Raldatec.Modules.WelmeZo.ELink.logon1TanRequest1();
            inValue.Logon1TanRequest = Logon1TanRequest;
            Raldatec.Modules.WelmeZo.ELink.logon1TanResponse1 retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).logon1Tan(inValue);
            return retVal.Logon1TanResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.uploadMultibankingZahlungenResponse1 Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.uploadMultibankingZahlungen(Raldatec.Modules.WelmeZo.ELink.uploadMultibankingZahlungenRequest1 request) {
            return base.Channel.uploadMultibankingZahlungen(request);
        }

        public Raldatec.Modules.WelmeZo.ELink.UploadMultibankingZahlungenResponse uploadMultibankingZahlungen(Raldatec.Modules.WelmeZo.ELink.UploadMultibankingZahlungenRequest UploadMultibankingZahlungenRequest) {
            Raldatec.Modules.WelmeZo.ELink.uploadMultibankingZahlungenRequest1 inValue = new Raldatec.Modules.WelmeZo.ELink.uploadMultibankingZahlungenRequest1();
            inValue.UploadMultibankingZahlungenRequest = UploadMultibankingZahlungenRequest;
            Raldatec.Modules.WelmeZo.ELink.uploadMultibankingZahlungenResponse1 retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).uploadMultibankingZahlungen(inValue);
            return retVal.UploadMultibankingZahlungenResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.setKundenVertrag(Raldatec.Modules.WelmeZo.ELink.setKundenVertrag request) {
            base.Channel.setKundenVertrag(request);
        }

        public void setKundenVertrag(Raldatec.Modules.WelmeZo.ELink.SetKundenVertragRequest SetKundenVertragRequest) {
            Raldatec.Modules.WelmeZo.ELink.setKundenVertrag inValue = new Raldatec.Modules.WelmeZo.ELink.setKundenVertrag();
            inValue.SetKundenVertragRequest = SetKundenVertragRequest;
            ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).setKundenVertrag(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.downloadMt536Response Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.downloadMt536(Raldatec.Modules.WelmeZo.ELink.downloadMt536Request1 request) {
            return base.Channel.downloadMt536(request);
        }

        public Raldatec.Modules.WelmeZo.ELink.Datei[] downloadMt536(Raldatec.Modules.WelmeZo.ELink.DownloadMt536Request DownloadMt536Request) {
            Raldatec.Modules.WelmeZo.ELink.downloadMt536Request1 inValue = new Raldatec.Modules.WelmeZo.ELink.downloadMt536Request1();
            inValue.DownloadMt536Request = DownloadMt536Request;
            Raldatec.Modules.WelmeZo.ELink.downloadMt536Response retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).downloadMt536(inValue);
            return retVal.DownloadMt536Response1;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Raldatec.Modules.WelmeZo.ELink.downloadMt537Response Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType.downloadMt537(Raldatec.Modules.WelmeZo.ELink.downloadMt537Request1 request) {
            return base.Channel.downloadMt537(request);
        }

        public Raldatec.Modules.WelmeZo.ELink.Datei[] downloadMt537(Raldatec.Modules.WelmeZo.ELink.DownloadMt537Request DownloadMt537Request) {
            Raldatec.Modules.WelmeZo.ELink.downloadMt537Request1 inValue = new Raldatec.Modules.WelmeZo.ELink.downloadMt537Request1();
            inValue.DownloadMt537Request = DownloadMt537Request;
            Raldatec.Modules.WelmeZo.ELink.downloadMt537Response retVal = ((Raldatec.Modules.WelmeZo.ELink.elink_v2_0PortType)(this)).downloadMt537(inValue);
            return retVal.DownloadMt537Response1;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elink.ellelia.ch/xsd")]
    public partial class Meldung : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int codeField;
        
        private string inhaltField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
                this.RaisePropertyChanged("code");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string inhalt {
            get {
                return this.inhaltField;
            }
            set {
                this.inhaltField = value;
                this.RaisePropertyChanged("inhalt");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elink.ellelia.ch/xsd")]
    public partial class AuthenticatedRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string sessionIdField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
                this.RaisePropertyChanged("sessionId");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class AnfordernMtanNeuversandLogonRequest : AuthenticatedRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class anfordernMtanNeuversandLogon {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://elink.ellelia.ch/xsd", Order=0)]
        public Raldatec.Modules.WelmeZo.ELink.AnfordernMtanNeuversandLogonRequest AnfordernMtanNeuversandLogonRequest;
        
        public anfordernMtanNeuversandLogon() {
        }
        
        public anfordernMtanNeuversandLogon(Raldatec.Modules.WelmeZo.ELink.AnfordernMtanNeuversandLogonRequest AnfordernMtanNeuversandLogonRequest) {
            this.AnfordernMtanNeuversandLogonRequest = AnfordernMtanNeuversandLogonRequest;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elink.ellelia.ch/xsd")]
    public partial class DownloadDateienRequest : AuthenticatedRequest {
        
        private string auftragIdField;
        
        private string datenTypField;
        
        private string dateinameField;
        
        private Raldatec.Modules.WelmeZo.ELink.KomprimierungArt komprimierungArtField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string auftragId {
            get {
                return this.auftragIdField;
            }
            set {
                this.auftragIdField = value;
                this.RaisePropertyChanged("auftragId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string datenTyp {
            get {
                return this.datenTypField;
            }
            set {
                this.datenTypField = value;
                this.RaisePropertyChanged("datenTyp");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dateiname {
            get {
                return this.dateinameField;
            }
            set {
                this.dateinameField = value;
                this.RaisePropertyChanged("dateiname");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Raldatec.Modules.WelmeZo.ELink.KomprimierungArt komprimierungArt {
            get {
                return this.komprimierungArtField;
            }
            set {
                this.komprimierungArtField = value;
                this.RaisePropertyChanged("komprimierungArt");
            }
        }
    }
}
