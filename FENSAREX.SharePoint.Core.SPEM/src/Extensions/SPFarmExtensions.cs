/*
 * Extension methods on SPFarm that find web applications, feature definitions and site templates
 * across the farm. The parameterless GetWebApplications walks every web service on the farm and
 * collects its web applications. The other lookups build on that list: by Id, by zone URL, and the
 * Central Administration application that GetSiteDefinitions reads templates from. Feature and
 * template data are copied into new lists or nested sorted lists, so callers get collections they
 * can change without touching the farm objects. None of the methods keep state between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml.Serialization;
using System.Xml.Linq;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using System.Data.SqlClient;

namespace FENSAREX.SharePoint.Core.SPEM.Extensions
{
    public static class SPFarmExtensions
    {
        #region Administration

        #region Central Administration

        /// <summary>
        /// Returns the first web application flagged as the administration application, or null if
        /// the farm has none. The call to GetWebApplications() binds to the parameterless overload,
        /// because C# prefers the candidate that needs no default arguments.
        /// </summary>
        private static SPWebApplication GetCentralAdministrationWebApplication(this SPFarm farm)
        {
            List<SPWebApplication> webApps = farm.GetWebApplications();

            foreach (SPWebApplication webApp in webApps)
            {
                if (webApp.IsAdministrationWebApplication)
                {
                    return webApp;
                }
            }

            return null;
        }

        #endregion

        #region Feature Definition

        /// <summary>
        /// Wraps every farm-scoped feature definition in a FeatureDefinitionData, in the order the
        /// collection returns them. Nothing is filtered here; GetFeatureDefinitionsByScope does the
        /// filtering.
        /// </summary>
        public static List<FeatureDefinitionData> GetFeatureDefinitions(this SPFarm farm)
        {
            List<FeatureDefinitionData> features =
                new List<FeatureDefinitionData>(0);

            SPFeatureDefinitionCollection definitions = farm.FeatureDefinitions;
            FeatureDefinitionData feature;

            foreach (SPFeatureDefinition definition in definitions)
            {
                feature = new FeatureDefinitionData(definition);
                features.Add(feature);
            }

            return features;
        }

        public static List<FeatureDefinitionData> GetFeatureDefinitionsByScope(this SPFarm farm, SPFeatureScope scope)
        {
            List<FeatureDefinitionData> features = farm.GetFeatureDefinitions();

            // Scope is compared as text against the enum name, so SPFeatureScope.Web matches
            // entries whose Scope is "Web". Hidden features are dropped, and the rest are sorted
            // by Title.
            features = (from o in features
                        where o.Scope == scope.ToString() &&
                              o.Hidden == false
                        orderby o.Title
                        select o).ToList();

            // Returns a new list built from the filtered result, so the caller does not share it
            // with the query.
            return new List<FeatureDefinitionData>(features);
        }

        #endregion

        #region Site Definition

        /// <summary>
        /// Groups the Central Administration site's web templates for one language by
        /// DisplayCategory. The outer key is the category and the inner key is "Title#guid". Both
        /// levels are SortedLists, so categories come out alphabetically and templates roughly by
        /// title.
        /// </summary>
        public static SortedList<string, SortedList<string, SPWebTemplate>>
            GetSiteDefinitions(this SPFarm farm, uint lcid)
        {
            SortedList<string, SortedList<string, SPWebTemplate>> definitions =
                new SortedList<string, SortedList<string, SPWebTemplate>>(0);

            SPWebApplication webApp = farm.GetCentralAdministrationWebApplication();

            SPSiteCollection cas = webApp.Sites;

            // An administration web application with no site collections has nothing to read
            // templates from, so the method stops here with an exception.
            if (cas.Count == 0)
            {
                throw new Exception("Error finding the Central Administration Web Application. Please contact your site administrator.");
            }

            SPSite ca = null;

            try
            {
                // Only the first site collection of Central Administration is used. It is disposed
                // in the finally block even if reading the templates throws.
                ca = cas[0];
                SPWebTemplateCollection collection = ca.GetWebTemplates(lcid);

                string key;
                string value;

                foreach (SPWebTemplate webTemplate in collection)
                {
                    key = webTemplate.DisplayCategory;
                    // A fresh Guid is appended so that two templates with the same title, e.g.
                    // "Blog#<guid1>" and "Blog#<guid2>", get distinct keys. SortedList.Add throws
                    // on a duplicate key.
                    value = string.Format("{0}#{1}", webTemplate.Title, Guid.NewGuid());

                    if (string.IsNullOrEmpty(key))
                    {
                        // Templates with a null or empty category are grouped together under
                        // "Unknown" rather than being skipped.
                        key = "Unknown";
                    }

                    if (!definitions.ContainsKey(key))
                    {
                        definitions.Add(key, new SortedList<string, SPWebTemplate>(0));
                    }

                    definitions[key].Add(value, webTemplate);
                }
            }
            finally
            {
                if (ca != null)
                {
                    ca.Dispose();
                }
            }

            return definitions;
        }


        #endregion

        #region Domain Provider

        #endregion

        #region Web Application

        /// <summary>
        /// Linear scan by Id across all web applications; returns null when none matches.
        /// </summary>
        public static SPWebApplication GetWebApplication(this SPFarm farm, Guid webAppGuid)
        {
            List<SPWebApplication> webApps = farm.GetWebApplications();
            foreach (SPWebApplication webApp in webApps)
            {
                if (webApp.Id == webAppGuid)
                {
                    return webApp;
                }
            }

            return null;
        }

        /// <summary>
        /// Same result as the Guid overload of GetWebApplication, written as a query;
        /// FirstOrDefault gives null when no Id matches.
        /// </summary>
        public static SPWebApplication GetWebApplicationByLinq(this SPFarm farm, Guid webAppGuid)
        {
            var webApps = from T in farm.GetWebApplications()
                          where T.Id.Equals(webAppGuid)
                          select T;

            return webApps.FirstOrDefault();
        }

        private static bool UrlMatches(string zoneUrl, string url)
        {
            return string.Equals(zoneUrl.TrimEnd('/'), url.TrimEnd('/'), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Compares the given URL with each web application's response URL for five zones, in the
        /// order Custom, Default, Extranet, Internet, Intranet. The first web application with any
        /// match is returned; null is returned if none matches.
        /// </summary>
        public static SPWebApplication GetWebApplication(this SPFarm farm, string url)
        {
            List<SPWebApplication> webApps = farm.GetWebApplications();

            string urlShared, urlDefault, urlHTTP, urlHTTPS, urlIntranet;

            foreach (SPWebApplication webApp in webApps)
            {
                urlShared = webApp.AlternateUrls.GetResponseUrl(SPUrlZone.Custom).Uri.ToString();
                urlDefault = webApp.AlternateUrls.GetResponseUrl(SPUrlZone.Default).Uri.ToString();
                urlHTTP = webApp.AlternateUrls.GetResponseUrl(SPUrlZone.Extranet).Uri.ToString();
                urlHTTPS = webApp.AlternateUrls.GetResponseUrl(SPUrlZone.Internet).Uri.ToString();
                urlIntranet = webApp.AlternateUrls.GetResponseUrl(SPUrlZone.Intranet).Uri.ToString();

                if (UrlMatches(urlShared, url))
                {
                    return webApp;
                }

                if (UrlMatches(urlDefault, url))
                {
                    return webApp;
                }

                if (UrlMatches(urlHTTP, url))
                {
                    return webApp;
                }

                if (UrlMatches(urlHTTPS, url))
                {
                    return webApp;
                }

                if (UrlMatches(urlIntranet, url))
                {
                    return webApp;
                }
            }

            return null;
        }
        /// <summary>
        /// Collects web applications from every service that is an SPWebService. Because `is` is
        /// used, services whose type derives from SPWebService are included too.
        /// </summary>
        public static List<SPWebApplication> GetWebApplications(this SPFarm farm)
        {
            List<SPWebApplication> webApps = new List<SPWebApplication>();
            SPWebService wSvc;
            SPWebApplicationCollection webAppsFarm;

            SPServiceCollection services = farm.Services;

            foreach (SPService service in services)
            {
                if (service is SPWebService)
                {
                    wSvc = (SPWebService)service;
                    webAppsFarm = wSvc.WebApplications;
                    foreach (SPWebApplication webApp in webAppsFarm)
                    {
                        webApps.Add(webApp);
                    }
                }
            }

            return webApps;
        }
        /// <summary>
        /// Unlike the parameterless overload, this one matches the service type exactly, so
        /// subclasses of SPWebService are excluded. Calls that pass no argument bind to the
        /// parameterless overload, so this one runs only when the flag is given explicitly.
        /// </summary>
        public static List<SPWebApplication> GetWebApplications(this SPFarm farm, bool containShowCentralAdminSite = false)
        {
            List<SPWebApplication> webApps = new List<SPWebApplication>();

            List<SPWebService> webSvcs = null;
            if (containShowCentralAdminSite)
            {
                webSvcs = farm.Services
                    .Where<SPService>(delegate(SPService T)
                    {
                        return T.GetType().Equals(typeof(SPWebService));
                    })
                    .Cast<SPWebService>().ToList();
            }
            else
            {
                // When the flag is false, the services that pass the exact-type check are filtered
                // again on their Name; when it is true, that second filter is skipped.
                webSvcs = farm.Services
                    .Where<SPService>(delegate(SPService T)
                    {
                        return T.GetType().Equals(typeof(SPWebService));
                    })
                    .Cast<SPWebService>()
                    .Where<SPWebService>(delegate(SPWebService sv)
                    {
                        return sv.Name == "";
                    })
                    .ToList();
            }

            // AddRange appends each service's web applications in collection order. Nothing is
            // de-duplicated across services.
            foreach (SPWebService webService in webSvcs)
            {
                webApps.AddRange(webService.WebApplications);
            }

            return webApps;
        }

        #endregion
        #endregion

    }
}
