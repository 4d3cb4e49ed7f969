/*
 * Derives an EP2 version string from the namespace of a type.
 */
using System;
using System.Text.RegularExpressions;

namespace Raldatec.EP2.Model.ModelRepository.Helpers
{
    /// <summary>
    /// Simple collection of extension methods to be used inside of the model
    /// </summary>
    internal static class ExtensionMethods
    {
        public static string GetEp2Version(this Type type)
        {
            if (string.IsNullOrEmpty(type.Namespace))
            {
                throw new ArgumentOutOfRangeException(
                    string.Format("ep2 version of type {0} cannot be determined, type has no namespace", type.FullName));
            }

            // The greedy ".*" makes the pattern take the last "._" plus four digits that is
            // followed by a dot or the end. "A._1111.B._2222" gives "2222". "A._12345" fails,
            // because a fifth digit is neither a dot nor the end.
            Regex r = new Regex(@"^.*\._([0-9]{4})(\..*$|$)");
            var match = r.Match(type.Namespace);
            if (!match.Success)
            {
                throw new ArgumentOutOfRangeException(
                   string.Format("ep2 version of type {0} cannot be determined, type has no namespace containing a 4 digit number", type.FullName));
            }

            if (match.Groups.Count < 2)
            {
                throw new ArgumentOutOfRangeException(
                   string.Format("ep2 version of type {0} cannot be determined, type has no match containing a 4 digit number", type.FullName));
            }

            // Group 1 holds the four digits alone, without the leading "._".
            return match.Groups[1].Value;
        }
    }
}
