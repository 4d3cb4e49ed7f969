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
        Ask,

        /// <summary>
        /// Stop at the first error and pass it on to the caller.
        /// </summary>
        Break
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
