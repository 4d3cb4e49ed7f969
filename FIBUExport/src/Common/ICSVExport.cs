/*
 * Contract for objects that render themselves as CSV lines in one string.
 */
namespace FIBUExport.Common
{

    public interface ICSVExport
    {
        string GetCSVLines();
    }
}
