namespace FIBUExport.Connectivity
{
    /// <summary>
    /// Groups of connector functions, as bits of Function (e.g. Function.ReceivePayments), that
    /// Connector.Supports tests.
    /// </summary>
    public enum FunctionGroup
    {
    }
}
