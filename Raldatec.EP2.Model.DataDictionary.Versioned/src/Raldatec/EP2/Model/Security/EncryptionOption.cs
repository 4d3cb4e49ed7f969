namespace Raldatec.EP2.Model.Security
{
    using System;

    /// <summary>
    /// Accepted Pan Encryption Options at issuer.
    /// </summary>
    [Flags]
    public enum EncryptionOption
    {
        /// <summary>
        /// Static Key PAN receipt.
        /// </summary>
        StaticKeyPanReceipt = 1,

        /// <summary>
        /// Key PAN receipt TRM.
        /// </summary>
        KeyPanReceiptTrm = 2,

        /// <summary>
        /// Session key variant.
        /// </summary>
        SessionKeyVariantProprietary = 3
    }
}
