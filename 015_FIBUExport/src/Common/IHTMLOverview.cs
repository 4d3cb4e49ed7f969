namespace FIBUExport.Common
{
    using Org.Mentalis.Utilities;

    /// <summary>
    /// Types that can render an HTML overview of their content.
    /// </summary>
    public interface IHTMLOverview
    {
        string GetHTMLOverview();
    }
}
