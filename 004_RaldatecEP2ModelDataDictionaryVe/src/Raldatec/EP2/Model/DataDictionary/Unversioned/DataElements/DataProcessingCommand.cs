namespace Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements
{
    /// <summary>
    /// Operation applied to a configuration data record.
    /// </summary>
    public enum DataProcessingCommand : short
    {
        Insert,

        Update,

        Delete
    }
}
