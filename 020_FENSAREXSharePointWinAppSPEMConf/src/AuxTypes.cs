namespace FENSAREX.SharePoint.WinApp.SPEM.Configurator
{
    #region enums
    enum ErrorHandling
    {
        /// <summary>
        /// Abort execution due to a critical error.
        /// </summary>
        Abort,

        /// <summary>
        /// Ignore the critical error and resume operations.
        /// </summary>
        Ignore,

        /// <summary>
        /// Ask the user how to handle the critical error.
        /// </summary>
        Ask
    }

    public enum TimerJobActionType
    {
        InstallNew,
        KeepExisting,
        RemoveExistingAndInstall,
        CantInstall
    }
    #endregion
}
