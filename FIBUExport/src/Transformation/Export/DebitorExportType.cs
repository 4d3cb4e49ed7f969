namespace FIBUExport.Transformation.Export
{
    /// <summary>
    /// Kind of debitor export: generic file or the CyvoNo service.
    /// </summary>
    public enum DebitorExportType
    {
        Generic,
        CyvoNo
    }
}
