namespace Raldatec.EP2.Common.Types
{
    /// <summary>
    /// How a sender builds the ep2 header; ModifySecurity sends a zeroed MAC (for tests of the
    /// receiving side).
    /// </summary>
    public enum Ep2HeaderOption
    {
        Unspecified = 0,
        None = 1,
        Normal = 2,
        ModifySecurity = 3,
    }
}
