namespace Raldatec.EP2.Common.Types
{
    /// <summary>
    /// Kind of key an Ep2KeyIdentifier points to. The number is part of key file names
    /// (see XmlFileKeyStore).
    /// </summary>
    public enum Ep2KeyType
    {
        Holder = 1,
        AcqMasterKey = 2,
        AcquirerX509 = 3,
        EcdsaP256PublicKeyUncompressed = 4,
    }
}
