namespace Raldatec.Modules.WelmeZo.ELink
{
    /// <summary>
    /// The eLink 2.0 calls DataLinkClient makes; elink_v2_0PortTypeClient implements them.
    /// </summary>
    public interface IDataLink20
    {
        Logon1ZertifikatResponse logon1Zertifikat(Logon1ZertifikatRequest Logon1ZertifikatRequest);
        Logon2ZertifikatResponse logon2Zertifikat(Logon2ZertifikatRequest Logon2ZertifikatRequest);
        void logout(LogoutRequest LogoutRequest);
        GetAuftragIdResponse getAuftragId(GetAuftragIdRequest GetAuftragIdRequest);
        UploadZahlungenResponse uploadZahlungen(UploadZahlungenRequest UploadZahlungenRequest);
        GetZahlungsdateiInfoResponse getZahlungsdateiInfo(GetZahlungsdateiInfoRequest GetZahlungsdateiInfoRequest);
        DownloadMt940Response downloadMt940(DownloadMt940Request DownloadMt940Request);
        DokumentHeader[] getDokumentUebersicht(GetDokumentUebersichtRequest GetDokumentUebersichtRequest);
        DownloadDokumentResponse downloadDokument(DownloadDokumentRequest DownloadDokumentRequest);
    }
}
