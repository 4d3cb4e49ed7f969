/*
 * String helpers for joining text, adding or trimming a trailing slash, and rebuilding a URL from
 * a site URL and a server-relative path. Others strip a lookup prefix, pull extensions and file
 * names out of paths, find a file-type icon on disk, and clean format strings. Most work by a
 * single IndexOf or LastIndexOf followed by Substring. The path and icon helpers swallow
 * exceptions and return their default.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.SharePoint;

namespace FENSAREX.SharePoint.Core.SPEM.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Joins value onto main with format as the separator, leaving out the separator while main
        /// is empty. So "".Append(", ", "a") gives "a", and "a".Append(", ", "b") gives "a, b".
        /// </summary>
        public static string Append(this string main, string format, string value)
        {
            string returnString = main;

            if (returnString.Length == 0)
            {
                returnString = value;
            }
            else
            {
                returnString = string.Format("{0}{1}{2}", returnString, format, value);
            }

            return returnString;
        }

        public static string AppendEndingSlash(this string mainUrl)
        {
            if (mainUrl.EndsWith("/"))
            {
                return mainUrl;
            }
            return string.Format("{0}/", mainUrl);
        }

        /// <summary>
        /// Removes exactly one trailing '/', so "a//" becomes "a/".
        /// </summary>
        public static string CleanEndingSlash(this string mainUrl)
        {
            if (mainUrl.EndsWith("/"))
            {
                return mainUrl.Substring(0, mainUrl.Length - 1);
            }
            return mainUrl;
        }

        /// <summary>
        /// Joins a server-relative subUrl onto an absolute mainUrl, removing any copy of mainUrl's
        /// path that subUrl repeats. A null or empty value in either argument gives "".
        /// </summary>
        public static string CleanUrl(this string mainUrl, string subUrl)
        {
            if (string.IsNullOrEmpty(mainUrl) || (string.IsNullOrEmpty(subUrl)))
            {
                return "";
            }

            string routedUrl = "";
            int passConnector = mainUrl.IndexOf("//");
            int pos = mainUrl.IndexOf("/", passConnector + 2);
            string mainUrlWeb = mainUrl.Substring(pos + 1);
            if (mainUrlWeb.Length > 0)
            {
                routedUrl = subUrl.Replace(mainUrlWeb, "");
                if (routedUrl.StartsWith("//"))
                {
                    //We want to relocate to the same site
                    routedUrl = routedUrl.Substring(1);
                }

                // The four branches leave exactly one '/' between mainUrl and the remaining path,
                // whichever side supplies it.
                if (mainUrl.EndsWith("/"))
                {
                    if (routedUrl.StartsWith("/"))
                    {
                        routedUrl = mainUrl + routedUrl.Substring(1);
                    }
                    else
                    {
                        routedUrl = mainUrl + routedUrl;
                    }
                }
                else
                {
                    if (routedUrl.StartsWith("/"))
                    {
                        routedUrl = mainUrl + routedUrl;
                    }
                    else
                    {
                        routedUrl = string.Format("{0}/{1}", mainUrl, routedUrl);
                    }
                }
            }
            else
            {
                if (mainUrl.EndsWith("/"))
                {
                    routedUrl = mainUrl + subUrl;
                }
                else
                {
                    routedUrl = string.Format("{0}/{1}", mainUrl, subUrl);
                }
            }
            return routedUrl;
        }
        /// <summary>
        /// Strips a lookup prefix by keeping what follows the first ";#": "12;#Editors" gives
        /// "Editors", and text without ";#" is returned unchanged.
        /// </summary>
        public static string CleanUserString(this string value)
        {
            int position = value.IndexOf(";#");
            if (position > -1)
            {
                return value.Substring(position + 2);
            }
            return value;
        }

        /// <summary>
        /// Returns the text after the last '.', so "report.final.docx" gives "docx". A name with no
        /// dot, or whose only dot is its first character as in ".config", gives "".
        /// </summary>
        public static string GetFileExtensionFromDocName(this string value)
        {
            string result = "";
            try
            {
                int dotPosition = value.LastIndexOf(".");
                if (dotPosition > 0)
                {
                    result = value.Substring(dotPosition + 1);
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Looks for a file-type icon in the TEMPLATE\IMAGES folder under
        /// Common.CurrentSharePointPath. It tries ic{value}.gif, ic{value}16.gif, {value}.gif and
        /// {value}16.gif in that order and returns the /_layouts/images URL of the first that
        /// exists; for value "docx" the first probe is icdocx.gif. If none exists, or a probe
        /// throws, the spem Blank.png URL is returned.
        /// </summary>
        public static string GetFileExtensionIconUrl(this string value)
        {
            string imageUrl = "/_layouts/spem/assets/images/Blank.png";
            try
            {
                FileInfo imageFile = new FileInfo(string.Format(@"{0}\TEMPLATE\IMAGES\ic{1}.gif", Common.CurrentSharePointPath, value));
                if (imageFile.Exists)
                {
                    imageUrl = string.Format("/_layouts/images/ic{0}.gif", value);
                }
                else
                {
                    imageFile = new FileInfo(string.Format(@"{0}\TEMPLATE\IMAGES\ic{1}16.gif", Common.CurrentSharePointPath, value));
                    if (imageFile.Exists)
                    {
                        imageUrl = string.Format("/_layouts/images/ic{0}16.gif", value);
                    }
                    else
                    {
                        imageFile = new FileInfo(string.Format(@"{0}\TEMPLATE\IMAGES\{1}.gif", Common.CurrentSharePointPath, value));
                        if (imageFile.Exists)
                        {
                            imageUrl = string.Format("/_layouts/images/{0}.gif", value);
                        }
                        else
                        {
                            imageFile = new FileInfo(string.Format(@"{0}\TEMPLATE\IMAGES\{1}16.gif", Common.CurrentSharePointPath, value));
                            if (imageFile.Exists)
                            {
                                imageUrl = string.Format("/_layouts/images/{0}16.gif", value);
                            }
                            else
                            {
                                imageUrl = "/_layouts/spem/assets/images/Blank.png";
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return imageUrl;
        }

        /// <summary>
        /// Returns the part after the last '/', so "Shared/Sub/file.docx" gives "file.docx". Text
        /// with no '/', or whose only '/' is its first character, gives "".
        /// </summary>
        public static string GetTrueDocNameFromDocNameWithFolder(this string value)
        {
            string result = "";
            try
            {
                int dotPosition = value.LastIndexOf("/");
                if (dotPosition > 0)
                {
                    result = value.Substring(dotPosition + 1);
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Removes the first "(...)" group, parentheses included, and leaves the rest as is, so
        /// "Sales (EU) Report" gives "Sales  Report" with two spaces. Later groups stay, and an '('
        /// with no ')' after it leaves the string unchanged.
        /// </summary>
        public static string RemoveParentheticalSubstring(this string mainString)
        {
            string secure = mainString;
            int parenthesesClosureStart = mainString.IndexOf('(');
            if (parenthesesClosureStart >= 0)
            {
                int parenthesesClosureEnd = mainString.IndexOf(')', parenthesesClosureStart);
                if (parenthesesClosureEnd > parenthesesClosureStart)
                {
                    secure = mainString.Remove(parenthesesClosureStart, parenthesesClosureEnd - parenthesesClosureStart + 1);
                }
            }
            return secure;
        }

        /// <summary>
        /// Parses as a double in the current culture, which accepts forms such as " 12 ", "1e3"
        /// and, where ',' is the group separator, "1,000".
        /// </summary>
        public static bool IsNumeric(this string s)
        {
            if ((s == null) || (s == string.Empty))
            {
                return false;
            }

            double num = 0;
            return double.TryParse(s, out num);
        }

        /// <summary>
        /// As an extension method it can be called on a null reference, and it returns true for
        /// one.
        /// </summary>
        public static bool IsNullOrEmpty(this string s)
        {
            return string.IsNullOrEmpty(s);
        }

        /// <summary>
        /// Returns a string (format) which will be pasted in a string.Format method. The string should be similar to "{0: #,##,0.00}" (with or without the brackets)
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string CleanFormatString(this string s)
        {
            if (IsNullOrEmpty(s))
            {
                return string.Empty;
            }

            // Only the outer whitespace is trimmed; spaces inside the braces stay.
            string originalString = s.Trim();
            string returnFormat = string.Empty;

            // For "{0:N2}" the colon is at index 2 and the last '}' at index 5, so the text
            // between them, "N2", is returned. For "{0: #,##,0.00}" the result keeps its leading
            // space, and braces without a colon give "".
            if (originalString.StartsWith("{") && originalString.EndsWith("}"))
            {
                if (originalString.Contains(":"))
                {
                    int i = originalString.IndexOf(":");
                    returnFormat = originalString.Substring(i + 1, originalString.LastIndexOf("}") - (i + 1));
                }
                else
                {
                    returnFormat = string.Empty;
                }
            }
            else
            {
                // Text without surrounding braces, such as "N2", is taken as the format itself.
                returnFormat = originalString;
            }

            return returnFormat;
        }
    }
}
