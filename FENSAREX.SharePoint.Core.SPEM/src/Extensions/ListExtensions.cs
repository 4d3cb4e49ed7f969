using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using FENSAREX.SharePoint.Core.SPEM.Data;

namespace FENSAREX.SharePoint.Core.SPEM.Extensions
{
    /// <summary>
    /// List helpers for key/value pairs, readable joins and Feature sorting.
    /// </summary>
    public static class ListExtensions
    {
        /// <summary>
        /// Adds a Keyvalua pair to a list using a key and a string.
        /// </summary>
        /// <param name="list">The list to add to.</param>
        /// <param name="key">The key value.</param>
        /// <param name="value">The string value.</param>
        public static void Add(this List<KeyValuePair<string, string>> list, string key, string value)
        {
            if(list == null)
            {
                throw new ArgumentNullException("list", "The list you want to add to must not be null.");
            }

            // Duplicate keys are allowed, unlike a Dictionary.
            list.Add(new KeyValuePair<string, string>(key, value));       
        }

        /// <summary>
        /// Adds an And and comma to a list.
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static string AddAndAndCommaSeparate(this List<string> list)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list", "The list you want to format must not be null.");
            }

            // An empty list gives an empty string and a single item comes back unchanged.
            string value = string.Empty;

            //Forms string with commas
            value = string.Join(", ", list.ToArray());

            //Add an "and" sign to the list only if there are two items
            if (list.Count == 2)
            {
                // With two items the only separator becomes " and ", e.g. "A, B" gives "A and B".
                // An item that itself contains ", " would also be changed.
                value = value.Replace(", ", " and ");
            }

            //Add an "and" sign to the list only if the list has more than two items
            if (list.Count > 2)
            {
                // Keeps the last comma (serial comma), e.g. "A, B, C" gives "A, B, and C".
                value = value.Insert(value.LastIndexOf(", ") + 2, "and ");
            }
            
            return value;
        }


        /// <summary>
        /// Sorts features alphabetically by Title
        /// </summary>
        /// <param name="featureList">List of Feature Objects</param>
        /// <returns>List of sorted Feature Objects</returns>
        public static List<Feature> SortAlphabeticallyByTitle(this List<Feature> featureList)
        {
            // Sorts in place and returns the same list, so the caller's list is reordered too.
            featureList.Sort(CompareFeatures);
            return featureList;
        }  

        /// <summary>
        /// Compares two Features by their titles.
        /// </summary>
        /// <param name="x">The first Feature.</param>
        /// <param name="y">The second Feature.</param>
        /// <returns></returns>
        public static int CompareFeatures(Feature x, Feature y)
        {
            // Throws when x.Title is null. Culture-sensitive comparison.
            return x.Title.CompareTo(y.Title);
        }
    }
}
