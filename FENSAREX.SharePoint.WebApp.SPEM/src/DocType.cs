namespace FENSAREX.SharePoint.WebApp.SPEM
{
    /// <summary>
    /// The kind of a list item as the content database stores it (file system object type).
    /// </summary>
    public enum DocType
    {
        File = 0,
        Folder = 1
    }
}
