namespace Raldatec.EP2.Client.GenericClientInterface.SiInit
{
    /// <summary>
    /// Client for the secure initialisation of a terminal with its acquirer.
    /// </summary>
    public interface ISiInitClient : ICanPrepareOrExecute
    {
    }
}
