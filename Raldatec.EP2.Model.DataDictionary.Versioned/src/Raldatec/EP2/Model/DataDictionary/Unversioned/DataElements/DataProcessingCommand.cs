namespace Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements
{
    /// <summary>
    /// Operation applied to a configuration data record.
    /// </summary>
    public enum DataProcessingCommand : short
    {
        Insert,

        Update,

        Delete,

        // The client's commands of a configuration data request; the codes of Raldatec.EP2.Common.Types.DataProcessingCommand.
        Download = 0,
        Minimal = 1,
        Remove = 2
    }
}
