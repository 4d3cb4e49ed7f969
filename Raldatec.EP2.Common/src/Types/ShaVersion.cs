namespace Raldatec.EP2.Common.Types
{
    public enum ShaVersion
    {
        Sha1,
        Sha256,
    }
}
