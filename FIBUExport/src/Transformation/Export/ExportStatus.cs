namespace FIBUExport.Transformation.Export
{
    /// <summary>
    /// State of a document handed to a debitor export.
    /// </summary>
    public enum ExportStatus
    {
        Pending,
        Done,
        Failed
    }
}
