namespace Raldatec.EP2.Model.Security
{
    #region Using Directives

    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

    #endregion

    /// <summary>
    /// Is a collection of available keys
    /// </summary>
    public enum KeyType
    {
        /// <summary>
        /// Component secret encryption key (CSK); (3DES double length key).
        /// </summary>
        ComponentSecretEncryptionKey = 0,

        /// <summary>
        /// Pan encryption key (PEK); (3DES double length key).
        /// </summary>
        PanEncryptionKey = 1,

        /// <summary>
        /// Pin encryption key (3DES double length key).
        /// </summary>
        PinEncryptionKey = 2,

        /// <summary>
        /// Static key PAN key receipt encryption key (IC issuer).
        /// </summary>
        StaticKeyPanReceiptEncryptionKey = 3,

        /// <summary>
        /// KPR acquirer encryption key (EMV session key) (3DES double length key).
        /// </summary>
        KeyPanReceiptAcquirer = 4
    }
}
