namespace FIBUExport.Connectivity.PaymentInfo
{
    /// <summary>
    /// Kind of a message the bank returns for a payment.
    /// </summary>
    public enum MessageType
    {
        Correction,
        Warning,
        Error
    }
}
