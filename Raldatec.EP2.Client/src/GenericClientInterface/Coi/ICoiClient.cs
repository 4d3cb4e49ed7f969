namespace Raldatec.EP2.Client.GenericClientInterface.Coi
{
    /// <summary>
    /// Client for acquirer initiated configuration (COI): sends configuration data to the acquirer
    /// and receives it back.
    /// </summary>
    public interface ICoiClient : ICanPrepareOrExecute
    {
    }
}
