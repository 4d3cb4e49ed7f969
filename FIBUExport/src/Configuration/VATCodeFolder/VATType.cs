namespace FIBUExport.Configuration.VATCodeFolder
{
    /// <summary>
    /// Input tax (purchases) or output tax (sales).
    /// </summary>
    public enum VATType
    {
        Input,
        Output
    }
}
