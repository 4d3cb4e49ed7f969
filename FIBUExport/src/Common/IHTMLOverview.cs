/*
 * Contract for objects that render an HTML overview of themselves as a string.
 */
namespace FIBUExport.Common
{

    public interface IHTMLOverview
    {
        string GetHTMLOverview();
    }
}
