namespace FIBUExport.Connectivity
{
    /// <summary>
    /// Groups of connector functions, with the bits of the functions in each group.
    /// </summary>
    public enum FunctionGroup
    {
        ReceivePayments = Function.ReceivePayments,
        ReceiveEDocuments = Function.ReceiveEDocuments,
        SendPayments = Function.WRITE_DTA
    }
}
