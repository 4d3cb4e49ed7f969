namespace FIBUExport.Connectivity
{
    /// <summary>
    /// Form in which a connector delivers e-documents; EDocuments unpacks each form.
    /// </summary>
    public enum EDocType
    {
        MIME,
        PDF,
        XML,
        ZIP
    }
}
