// Stand-in for the SharePoint server object model (Microsoft.SharePoint.dll): encoding helpers, icon mapping and the page context web.
using System;
using System.IO;
using System.Text;
using System.Web;

namespace Microsoft.SharePoint.Utilities
{
    public static class SPEncode
    {
        public static string UrlEncode(string urlToEncode)
        {
            return urlToEncode == null ? null : Uri.EscapeDataString(urlToEncode);
        }

        /// <summary>Encodes the characters of a URL that are not allowed in it, keeping its separators.</summary>
        public static string UrlEncodeAsUrl(string urlToEncode)
        {
            if (urlToEncode == null) return null;
            StringBuilder result = new StringBuilder();
            foreach (char c in urlToEncode)
            {
                if (c == ' ') result.Append("%20");
                else if (c > 127 || c == '"' || c == '<' || c == '>' || c == '#' || c == '{' || c == '}' || c == '|' || c == '\\' || c == '^' || c == '`')
                    result.Append(Uri.EscapeDataString(c.ToString()));
                else result.Append(c);
            }
            return result.ToString();
        }

        public static string HtmlEncode(string stringToEncode)
        {
            return HttpUtility.HtmlEncode(stringToEncode);
        }
    }

    public static class SPHttpUtility
    {
        public static string HtmlEncode(string stringToEncode)
        {
            return HttpUtility.HtmlEncode(stringToEncode);
        }

        public static string HtmlUrlAttributeEncode(string stringToEncode)
        {
            return HttpUtility.HtmlAttributeEncode(SPEncode.UrlEncodeAsUrl(stringToEncode));
        }
    }

    public static partial class SPUtility
    {
        /// <summary>The icon image of a document type, by extension ("ic" + extension + ".gif", "icgen.gif" when unknown).</summary>
        public static string MapToIcon(SPWeb web, string fileName, string progId)
        {
            string extension = Path.GetExtension(fileName ?? "").TrimStart('.').ToLowerInvariant();
            switch (extension)
            {
                case "doc": case "docx": case "xls": case "xlsx": case "ppt": case "pptx": case "pdf":
                case "txt": case "htm": case "html": case "xml": case "zip": case "jpg": case "gif": case "png":
                    return "ic" + extension + ".gif";
                default:
                    return "icgen.gif";
            }
        }
    }
}

namespace Microsoft.SharePoint.WebControls
{
    public static class SPControl
    {
        /// <summary>The web the request URL points into.</summary>
        public static SPWeb GetContextWeb(HttpContext context)
        {
            if (context == null) throw new ArgumentNullException("context");
            return new SPSite(context.Request.Url.ToString()).OpenWeb();
        }
    }
}
