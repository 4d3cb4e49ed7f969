namespace FIBUExport.Connectivity
{
    /// <summary>
    /// Function codes passed to the UBS KeyDirect receive tool (-function): BD21 statements
    /// (MT940), BD16 interim statements (MT942), BD31 ESR records, ES01 e-documents.
    /// </summary>
    public enum UBSFunction
    {
        BD16,
        BD21,
        BD31,
        ES01
    }
}
