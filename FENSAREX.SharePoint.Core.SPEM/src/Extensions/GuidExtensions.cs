/*
 * Formats a Guid as lowercase hex in braces, such as {xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}.
 */
using System;

namespace FENSAREX.SharePoint.Core.SPEM.Extensions
{
    public static class GuidExtensions
    {
        public static string GetStringValue(this Guid guid)
        {
            return guid.ToString("B");
        }
    }
}
