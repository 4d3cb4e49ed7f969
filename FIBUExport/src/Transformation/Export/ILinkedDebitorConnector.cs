namespace FIBUExport.Transformation.Export
{
    /// <summary>
    /// Wraps the connection to a debitor system (e.g. a CyvoNo Connector) for a debitor export.
    /// </summary>
    public interface ILinkedDebitorConnector
    {
        object GetConnector();
    }
}
