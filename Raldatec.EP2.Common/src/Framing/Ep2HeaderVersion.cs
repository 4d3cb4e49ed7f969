namespace Raldatec.EP2.Common.Framing
{
    /// <summary>
    /// Layout version of the ep2 header. Spec versions from 6.3 on use the version fixed then;
    /// each version has three names in use.
    /// </summary>
    public enum Ep2HeaderVersion : byte
    {
        Version2 = 2,
        Ep2V1 = Version2,
        VersionBeforeFix = Version2,

        Version3 = 3,
        Ep2V2 = Version3,
        VersionAfterFix = Version3,
    }
}
