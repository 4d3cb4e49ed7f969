using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using FENSAREX.SharePoint.Core.SPEM.Data;

namespace FENSAREX.SharePoint.Core.SPEM.Extensions
{
    /// <summary>
    /// Dictionary helpers for Feature collections.
    /// </summary>
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Converts a Dictionry List to a regular list, getting rid of the numeric which is irellevent.
        /// </summary>
        /// <param name="featureDictionary"></param>
        /// <returns></returns>
        public static List<Feature> ToList(this Dictionary<Feature, int> featureDictionary)
        {
            // Order follows the dictionary's enumeration, not the int values, which are dropped.
            return featureDictionary.Select(keyValuePair => keyValuePair.Key).ToList();
        }    
    }
}
