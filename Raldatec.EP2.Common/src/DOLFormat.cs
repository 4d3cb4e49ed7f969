namespace Raldatec.EP2.Common
{
    /// <summary>
    /// Format of a DOL entry's value; LargeTag marks the first byte of a two byte tag.
    /// </summary>
    public enum DOLFormat
    {
        LargeTag,
        Numeric,
        CompressedNumeric,
        Binary,
        AlphaNumeric,
    }
}
