/*
 * Provides a string extension that returns an empty string for null and any other value unchanged.
 */
namespace Raldatec.EP2.RafCollector.Module.DataAccess.Xml
{
    public static class Extensions
    {
        public static string EmptyIfNull(this string value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            return value;
        }
    }
}
