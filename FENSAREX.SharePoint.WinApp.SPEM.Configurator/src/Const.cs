namespace FENSAREX.SharePoint.WinApp.SPEM.Configurator
{
    /// <summary>
    /// Farm property keys the configurator reads besides the StaticStrings ones.
    /// </summary>
    internal static class Const
    {
        /// <summary>
        /// Key under which the earlier security manager product kept its repository connection
        /// string in the farm property bag; its licence is carried over when the key is present.
        /// </summary>
        internal const string KEY_SPSMDBConnectionString = "SPSMDBConnectionString";
    }
}
