namespace Raldatec.EP2.Common.Types
{
    /// <summary>
    /// Data processing command (DataProcCmd) of a configuration data notification.
    /// </summary>
    public enum DataProcessingCommand : short
    {
        Download = 0,
        Minimal = 1,
        Remove = 2,
    }
}
