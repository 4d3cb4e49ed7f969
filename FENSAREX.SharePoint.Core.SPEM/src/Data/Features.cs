namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// Feature helpers; AppManager is the application manager they work with, set by the caller
    /// before use.
    /// </summary>
    public static partial class Features
    {
        public static ApplicationManager AppManager { get; set; }
    }
}
