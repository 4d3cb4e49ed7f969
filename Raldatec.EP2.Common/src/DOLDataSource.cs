namespace Raldatec.EP2.Common
{
    /// <summary>
    /// Message a DOL entry's value is taken from.
    /// </summary>
    public enum DOLDataSource
    {
        Request,
        Response,
    }
}
