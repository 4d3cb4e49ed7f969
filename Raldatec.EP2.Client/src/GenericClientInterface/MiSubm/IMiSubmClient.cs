namespace Raldatec.EP2.Client.GenericClientInterface.MiSubm
{
    /// <summary>
    /// Client for data submissions: a terminal or PMS is set, authorisations are added and the
    /// submission file is sent.
    /// </summary>
    public interface IMiSubmClient : ICanPrepare, ICanPrepareOrExecute
    {
    }
}
