namespace FIBUExport.Configuration
{
    /// <summary>
    /// Product ids the import treats specially.
    /// </summary>
    public static class ProductConstants
    {
        /// <summary>
        /// CASH is the product of cash takings booked through the terminals; its batches carry no
        /// transaction nodes.
        /// </summary>
        public enum ProductID
        {
            CASH = 9999
        }
    }
}
