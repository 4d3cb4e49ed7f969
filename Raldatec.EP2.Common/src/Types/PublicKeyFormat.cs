namespace Raldatec.EP2.Common.Types
{
    /// <summary>
    /// Layout of an ep2 public key (EP2 Sec spec 6.1.10): Format1 has a one byte modulus length and
    /// SHA-1 only, Format2 a two byte modulus length. Format1 is the default value.
    /// </summary>
    public enum PublicKeyFormat
    {
        Format1 = 0,
        Format2 = 1,
    }
}
