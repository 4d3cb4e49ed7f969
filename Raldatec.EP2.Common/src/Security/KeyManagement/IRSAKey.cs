namespace Raldatec.EP2.Common.Security.KeyManagement
{
    /// <summary>
    /// RSA parameter set as big-endian byte arrays; public-only keys leave the private parts null.
    /// </summary>
    public interface IRSAKey
    {
        byte[] D { get; }
        byte[] DP { get; }
        byte[] DQ { get; }
        byte[] Exponent { get; }
        byte[] InverseQ { get; }
        byte[] Modulus { get; }
        byte[] P { get; }
        byte[] Q { get; }
    }
}
