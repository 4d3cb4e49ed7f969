namespace FIBUExport.Configuration.Export.Swift
{
    /// <summary>
    /// How a Swift booking rule is copied: with copies of its child rules, or sharing them.
    /// </summary>
    public enum CopyType
    {
        Complete,
        ChildrenByReference
    }
}
