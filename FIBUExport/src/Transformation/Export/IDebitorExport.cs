namespace FIBUExport.Transformation.Export
{
    /// <summary>
    /// An export that can also hand payments of debitors on; Type says to what.
    /// </summary>
    public interface IDebitorExport
    {
        DebitorExportType Type { get; }
    }
}
