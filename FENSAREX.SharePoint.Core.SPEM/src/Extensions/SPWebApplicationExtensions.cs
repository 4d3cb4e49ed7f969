/*
 * Reads web application settings for display: content databases with zone URLs, alternate access
 * URLs, managed path prefixes and the sites under them, policies, creation date and feature state.
 * GetPrefixes sorts prefixes by title; GetExcludedPrefixes and GetPrefixFromUrl work over that
 * list, and GetPrefixeSitesDataTable combines excluded prefixes with GetContentDatabases before
 * reading sites under the application pool identity. The URL and feature lookups catch exceptions
 * and fall back to an empty string, "/" or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Data;
using System.Data.SqlClient;
using Microsoft.SharePoint.Utilities;
using FENSAREX.SharePoint.Core.SPEM.Data ; 
using FENSAREX.SharePoint.Core.SPEM.Security ; 

namespace FENSAREX.SharePoint.Core.SPEM.Extensions {
    /// <summary>
    /// Extension class for SPWebApplication class.
    /// </summary>
    public static class SPWebApplicationExtensions {

        #region Content databases
        /// <summary>
        /// Gets the content databases.
        /// </summary>
        /// <param name="webApp">The web app.</param>
        public static List<ContentDatabase> GetContentDatabases(this SPWebApplication webApp) {
            // Zone URLs are resolved once and shared by every database entry; each is
            // slash-terminated, or "" when its lookup fails.
            List<ContentDatabase> contentDbs = new List<ContentDatabase>(0);
            string webName = webApp.DisplayName;
            string webAppUrl = webApp.GetWebAppZoneUrl(SPUrlZone.Default);
            string webAppIntranetUrl = webApp.GetWebAppZoneUrl(SPUrlZone.Intranet);
            string webAppInternetUrl = webApp.GetWebAppZoneUrl(SPUrlZone.Internet);
            // webAppCustomUrl holds the Extranet zone URL and webAppCustom3Url the Custom zone
            // URL; the constructor receives them in those positions.
            string webAppCustomUrl = webApp.GetWebAppZoneUrl(SPUrlZone.Extranet);
            string webAppCustom3Url = webApp.GetWebAppZoneUrl(SPUrlZone.Custom);
            foreach (SPContentDatabase contentDb in webApp.ContentDatabases) {
                // Databases that are not online are skipped without notice.
                if (contentDb.Status == SPObjectStatus.Online) {
                    ContentDatabase db = new ContentDatabase(120, webName, webAppUrl, webAppCustom3Url, webAppIntranetUrl, webAppInternetUrl, webAppCustomUrl, contentDb);
                    contentDbs.Add(db);
                }
            } 
            return contentDbs;
        }

        #endregion

        #region wpPrefixSites
        /// <summary>
        /// Gets the default URL.
        /// </summary>
        /// <param name="webApplication">The web application.</param>
        public static string GetDefaultUrl(this SPWebApplication webApplication) {
            try {
                // If the Default zone URL cannot be read, "" is returned.
                return webApplication.AlternateUrls.GetResponseUrl(SPUrlZone.Default).IncomingUrl;
            } catch { 
                return "";
            }
        }

        /// <summary>
        /// Gets the default URL host.
        /// </summary>
        /// <param name="webApplication">The web application.</param>
        public static string GetDefaultUrlHost(this SPWebApplication webApplication) {
            try {
                // DnsSafeHost gives only the host name, without scheme, port or path.
                return webApplication.AlternateUrls.GetResponseUrl(SPUrlZone.Default).Uri.DnsSafeHost;
            } catch { 
                return "";
            }
        }

        /// <summary>
        /// Gets the excluded prefixes.
        /// </summary>
        /// <param name="webApplication">The web application.</param>
        /// <param name="prefixName">Name of the prefix.</param>
        public static List<string> GetExcludedPrefixes(this SPWebApplication webApplication, string prefixName) {
            // Keeps prefixes whose names begin with prefixName but differ from it: for "sites",
            // "sites2" and "sitesarchive" are kept and "sites" is not. Equals is an exact ordinal
            // match, while StartsWith compares using the current culture.
            List<string> excludedPrefixes = new List<string>(0);
            List<SPPrefix> prefixes = webApplication.GetPrefixes();
            IEnumerable<SPPrefix> items = from o in prefixes
                                          where o.Name.Equals(prefixName) == false &&
                                                 o.Name.StartsWith(prefixName)
                                          select o;
            foreach (SPPrefix item in items) {
                excludedPrefixes.Add(item.Name);
            }
            return excludedPrefixes;
        }

        /// <summary>
        /// Gets the prefix.
        /// </summary>
        /// <param name="webApp">The web app.</param>
        /// <param name="name">The name.</param>
        public static SPPrefix GetPrefix(this SPWebApplication webApp, string name) {
            // Exact, case-sensitive match in collection order; null if no name matches.
            SPPrefixCollection prefixes = webApp.Prefixes;
            foreach (SPPrefix prefix in prefixes) {
                if (prefix.Name.Equals(name)) {
                    return prefix;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the prefix from URL.
        /// </summary>
        /// <param name="webApp">The web app.</param>
        /// <param name="url">The URL.</param>
        public static SPPrefix GetPrefixFromUrl(this SPWebApplication webApp, string url) {
            url = string.Format("{0}/", url);
            List<SPPrefix> prefixes = webApp.GetPrefixes();
            // Descending order tests a longer name before any shorter name it starts with, so when
            // both titles occur in the URL the longer one wins.
            IOrderedEnumerable<SPPrefix> items = from o in prefixes
                                                 orderby o.Name descending
                                                 select o;
            foreach (SPPrefix item in items) {
                string title = item.GetTitle();
                if (url.Contains(title)) {
                    return item;
                }
            }

            // When no title occurs in the URL, the first entry of the title-sorted list is
            // returned; with no prefixes at all this index throws ArgumentOutOfRangeException.
            return prefixes[0];
        }

        /// <summary>
        /// Gets the prefixes.
        /// </summary>
        /// <param name="webApplication">The web application.</param>
        public static List<SPPrefix> GetPrefixes(this SPWebApplication webApplication) {
            // Sorted by display title rather than name; SortedList.Add throws if two prefixes give
            // the same title.
            SortedList<string, SPPrefix> sortedPrefixes = new SortedList<string, SPPrefix>(0);
            SPPrefixCollection prefixes = webApplication.Prefixes;
            foreach (SPPrefix prefix in prefixes) {
                sortedPrefixes.Add(prefix.GetTitle(), prefix);
            }
            return new List<SPPrefix>(sortedPrefixes.Values);
        }

        /// <summary>
        /// Gets the prefix sites.
        /// Get the site list data table where prefix = 'prefixName'.
        /// </summary>
        /// <param name="webApp">The web app.</param>
        /// <param name="prefixName">Name of the prefix.</param>
        public static DataTable GetPrefixeSitesDataTable(this SPWebApplication webApp, string prefixName) {
            // Excluded prefixes and the database list are gathered before the identity switch,
            // under the current context.
            DataTable sites = new DataTable("SPEMDataTable");
            List<string> excludedPrefixes = webApp.GetExcludedPrefixes(prefixName);
            List<ContentDatabase> contentDbs = webApp.GetContentDatabases();

            // Sites are read under the application pool identity. The finally restores
            // impersonation of the current user even when FillRootSites throws, and the catch
            // rethrows the original exception.
            RevertToAppPool rtoAppPool = new RevertToAppPool() ; 
            rtoAppPool.UseAppPoolIdentity() ; 
            try { 
                foreach (ContentDatabase db in contentDbs) {
                    // Every database appends to the same table, so rows from all online databases
                    // accumulate in one result.
                    db.FillRootSites(prefixName, excludedPrefixes, sites);
                }
            } catch { 
                throw ; 
            } finally { 
                rtoAppPool.ReturnToImpersonatingCurrentUser() ; 
            }
            return sites;
        }
        #endregion

        #region Policies
        /// <summary>
        /// Gets the user web app policy.
        /// </summary>
        /// <param name="webApp">The web app.</param>
        /// <param name="member">The member.</param>
        public static SPPolicy GetUserWebAppPolicy(this SPWebApplication webApp, SecurityMember member) {
            // Returns the policy for the member's own login if one exists, otherwise the first
            // group, in GetGroups order, that has a policy. Members that are neither SecurityUser
            // nor SecurityGroup get null when their login has no policy.
            SPPolicy policy = webApp.Policies[member.Login] ; 
            if(policy == null) {
                if(member is SecurityUser) {
                    SecurityUser user = (SecurityUser)member ; 
                    string[] groups = user.GetGroups() ; 
                    foreach(string group in groups) { 
                        policy = webApp.Policies[group] ; 
                        if(policy != null) {
                            return policy ; 
                        }
                    }
                } else if(member is SecurityGroup) {
                    SecurityGroup group = (SecurityGroup)member ; 
                    string[] groups = group.GetGroups() ; 
                    foreach(string grp in groups) { 
                        policy = webApp.Policies[grp] ; 
                        if(policy != null) {
                            return policy ; 
                        }
                    }
                }
            } else { 
                return policy ; 
            }
            return null ; 
        }

        /// <summary>
        /// Gets the web app permission policy.
        /// </summary>
        /// <param name="webApp">The web app.</param>
        public static string GetWebAppPermissionPolicy(this SPWebApplication webApp) {
            string result = string.Empty;
            // Joins policy role names with a bare comma, e.g. "Full Control,Deny Write"; with no
            // policy roles the result is "".
            for (int x = 0; x < webApp.PolicyRoles.Count; x++) {
                result = result + webApp.PolicyRoles[x].Name;
                if (x != (webApp.PolicyRoles.Count - 1)) {
                    result = result + ",";
                }
            }
            return result;
        }

        /// <summary>
        /// Gets the data table site web app policies.
        /// </summary>
        /// <param name="webApp">The web app.</param>
        public static DataTable GetDataTableSiteWebAppPolicies(this SPWebApplication webApp) {
            // One row per policy; every row gets the same fixed icon path.
            DataTable policies = new DataTable();

            policies.Columns.Add("ImageUrl", typeof(string));
            policies.Columns.Add("AccountName", typeof(string));
            policies.Columns.Add("DisplayName", typeof(string));
            policies.Columns.Add("IsSecurity", typeof(bool)) ; 
            policies.Columns.Add("Permissions", typeof(string));

            foreach(SPPolicy policy in webApp.Policies) { 
                string perms = "" ; 
                // Role names are joined with ", ", unlike the bare comma in
                // GetWebAppPermissionPolicy.
                SPPolicy.SPPolicyRoleBindingCollection policyRoles = policy.PolicyRoleBindings ; 
                foreach(SPPolicyRole policyRole in policyRoles) { 
                    if(perms.Length == 0) { 
                        perms = policyRole.Name ; 
                    } else { 
                        perms = string.Format("{0}, {1}", perms, policyRole.Name) ; 
                    }
                }

                // IsSecurity is true only when the account resolves to a SecurityUser.
                SecurityMember member = new SecurityManager((System.Xml.XmlDocument)null).GetMember(policy.UserName, false) ; 

                DataRow policyEntry = policies.NewRow();
                policyEntry["ImageUrl"] = "/_layouts/spem/assets/images/aduser.png";
                policyEntry["AccountName"] = policy.UserName ;
                policyEntry["DisplayName"] = policy.DisplayName;
                policyEntry["Permissions"] = perms;
                policyEntry["IsSecurity"] = member is SecurityUser ; 
                policies.Rows.Add(policyEntry);
            }

            return policies;
        }
        #endregion

        /// <summary>
        /// Gets the web application created date.
        /// </summary>
        /// <param name="webApp">The web app.</param>
        public static DateTime GetWebApplicationCreatedDate(this SPWebApplication webApp) {
            // The result is the creation time of the first site collection's root web, or
            // DateTime.MinValue when there are no site collections or the read fails.
            DateTime result = DateTime.MinValue;
            SPSite oSPSiteTemp = null;
            try {
                oSPSiteTemp = webApp.Sites[0];
                result = oSPSiteTemp.RootWeb.Created;
            } catch (Exception) {
            } finally {
                // The SPSite taken from the collection is disposed on both success and failure.
                if (oSPSiteTemp != null) {
                    oSPSiteTemp.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// Gets the web application URL.
        /// </summary>
        /// <param name="webApp">The web app.</param>
        public static string GetWebAppZoneUrl(this SPWebApplication webApp) {
            // Tries zones in the order Default, Custom, Intranet, Internet, Extranet and keeps the
            // first non-empty URL, ignoring failed lookups.
            string globalCustom3Url = string.Empty;
            try {
                globalCustom3Url = webApp.AlternateUrls.GetResponseUrl(SPUrlZone.Default).IncomingUrl;
            } catch { }

            if (globalCustom3Url.Length == 0) {
                try {
                    globalCustom3Url = webApp.AlternateUrls.GetResponseUrl(SPUrlZone.Custom).IncomingUrl;
                } catch { }
            }

            if (globalCustom3Url.Length == 0) {
                try {
                    globalCustom3Url = webApp.AlternateUrls.GetResponseUrl(SPUrlZone.Intranet).IncomingUrl;
                } catch { }
            }

            if (globalCustom3Url.Length == 0) {
                try {
                    globalCustom3Url = webApp.AlternateUrls.GetResponseUrl(SPUrlZone.Internet).IncomingUrl;
                } catch { }
            }

            if (globalCustom3Url.Length == 0) {
                try {
                    globalCustom3Url = webApp.AlternateUrls.GetResponseUrl(SPUrlZone.Extranet).IncomingUrl;
                } catch { }
            }

            // The slash is added even when no zone resolved, so that case returns "/" rather than
            // "".
            if (!globalCustom3Url.EndsWith("/")) {
                globalCustom3Url = globalCustom3Url + "/";
            }

            return globalCustom3Url;
        }

        /// <summary>
        /// Gets the web app URL zone.
        /// </summary>
        /// <param name="webApp">The web application.</param>
        /// <param name="urlZone">The url zone.</param>
        public static string GetWebAppZoneUrl(this SPWebApplication webApp, SPUrlZone urlZone) {
            try {
                // Unlike the parameterless overload, a failed lookup here returns "" with no slash
                // added.
                string url = webApp.AlternateUrls.GetResponseUrl(urlZone).IncomingUrl;
                if (!url.EndsWith("/")) {
                    url = url + "/";
                }
                return url;
            } catch {
                return "";
            }
        }

        /// <summary>
        /// Check if a feature is active in an SPWebApplication.
        /// </summary>
        /// <param name="webApp">The SPWebApplication instance to check.</param>
        /// <param name="featureGuid">The feature guid to check.</param>
        public static bool IsFeatureActive(this SPWebApplication webApp, System.Guid featureGuid) {
            try {
                // True only when the feature is found in the application's feature collection; a
                // missing feature or any exception gives false.
                SPFeature webAppFeature = webApp.Features[featureGuid];
                if (webAppFeature != null) {
                    return true;
                } 

                return false;
            } catch {
                return false;
            }
        }
    }
}
