namespace Raldatec.EP2.Common.Types
{
    /// <summary>
    /// Variants of the session key; each use of the key (MAC in each direction, PIN, TC, data
    /// encryption) gets its own variant. The value is the variant mask byte.
    /// </summary>
    public enum Ep2SessionKeyVariant : byte
    {
        MacSend = 0x11,
        MacReceive = 0x22,
        PIN = 0x33,
        TC = 0x44,
        B = 0x55,
    }
}
