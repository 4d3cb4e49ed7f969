/*
 * Holds fixed product text and setting names as read-only static properties, building the longer
 * names by joining shorter ones. Each property simply returns its backing field.
 */
namespace FENSAREX.SharePoint.Core.SPEM
{
    public static class StaticStrings
    {
        #region member variables
        private static readonly string _companyName = "Melretro";
        private static readonly string _applicationNameShort = "enterprise manager";
        /// <summary>
        /// Static field initializers run in the order written, so this line sees
        /// _applicationNameShort already set. Moving it above that field would concatenate null and
        /// drop the short name from the result.
        /// </summary>
        private static readonly string _applicationName = "SharePoint " + ApplicationNameShort;
        private static readonly string _productName = CompanyName + " " + ApplicationName;
        /// <summary>
        /// The job name and description both derive from _productName, so they change whenever the
        /// company or application name changes.
        /// </summary>
        private static readonly string _featureSchedulerJobDefinitionName = ProductName + " Scheduled Reports Monitor";
        private static readonly string _featureSchedulerJobDefinitionDescription = "Runs " + ProductName + " scheduled reports";
        /// <summary>
        /// These two hold strings equal to their own names, not a URL or a connection string value.
        /// </summary>
        private static readonly string _spemApplicationUrl = "SPEMApplicationUrl";
        private static readonly string _spemDbConnectionString = "SPEMDBConnectionString";
        #endregion

        #region accessors
        public static string CompanyName
        {
            get
            {
                return _companyName;
            }
        }


        public static string ApplicationNameShort
        {
            get
            {
                return _applicationNameShort;
            }
        }


        public static string ApplicationName
        {
            get
            {
                return _applicationName;
            }
        }


        public static string ProductName
        {
            get
            {
                return _productName;
            }
        }


        public static string FeatureSchedulerJobDefinitionName
        {
            get
            {
                return _featureSchedulerJobDefinitionName;
            }
        }


        public static string FeatureSchedulerJobDefinitionDescription
        {
            get
            {
                return _featureSchedulerJobDefinitionDescription;
            }
        }


        public static string SPEMApplicationUrl
        {
            get
            {
                return _spemApplicationUrl;
            }
        }


        public static string SPEMDBConnectionString
        {
            get
            {
                return _spemDbConnectionString;
            }
        }
        #endregion
    }
}
