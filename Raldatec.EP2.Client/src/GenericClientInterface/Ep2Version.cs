/*
 * Four-digit EP2 version strings as constants; the leading underscore is there because C#
 * identifiers cannot start with a digit.
 */
using System.Diagnostics.CodeAnalysis;

namespace Raldatec.EP2.Client.GenericClientInterface
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    internal static class Ep2Version
    {
        internal const string _0700 = "0700";
        internal const string _0630 = "0630";
        internal const string _0620 = "0620";
        internal const string _0610 = "0610";
        internal const string _0600 = "0600";
    }
}
