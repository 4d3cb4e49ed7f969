using Microsoft.SharePoint.Administration ; 

namespace FENSAREX.SharePoint.Core.SPEM.Extensions { 
    /// <summary>
    /// Extension class for SPPrefix class.
    /// </summary>
    public static class SPPrefixExtensions { 

        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <param name="prefix">The prefix.</param>
        public static string GetTitle(this SPPrefix prefix) {
            string title = prefix.Name ; 
            // The root prefix has an empty name, so it shows as "(root)"; a name such as "sites"
            // becomes "/sites/".
            if(title.Length == 0) { 
                title = "(root)" ;
            } else { 
                title = string.Format("/{0}/", title) ; 
            }

            return title ; 
        }
    }
}
