namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    /// <summary>
    /// Object to remove data from the parameter tables.
    /// </summary>
    public class RemoveConfigData
    {
        /// <summary>
        /// The acquirer id for which the config data shall be removed.
        /// </summary>
        public long? AcquirerId { get; set; }

        /// <summary>
        /// The application identifier for which the config data shall be removed.
        /// </summary>
        public string Aid { get; set; }

        /// <summary>
        /// The Registered Identifier for which the config data shall be removed.
        /// </summary>
        public string Rid { get; set; }
    }
}
