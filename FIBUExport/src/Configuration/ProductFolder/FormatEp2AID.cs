namespace FIBUExport.Configuration.ProductFolder
{
    /// <summary>
    /// Format for Ep2 brand AID
    /// </summary>
    public enum FormatEp2AID
    {
        /// <summary>
        /// Hex string
        /// </summary>
        Hex,
        /// <summary>
        /// Base64 string
        /// </summary>
        Base64
    }
}
