namespace FENSAREX.SharePoint.WinApp.SPEM.Remover {
    /// <summary>
    /// Defines how errors are handled while a script is executed.
    /// </summary>
    enum ErrorHandling {
        Abort = 0,
        Ignore = 1,
        Ask = 2
    }
}
