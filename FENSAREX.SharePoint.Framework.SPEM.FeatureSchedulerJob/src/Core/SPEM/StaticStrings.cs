using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

// ReSharper disable once CheckNamespace
namespace FENSAREX.SharePoint.Core.SPEM
{
    /// <summary>
    /// Provides access to shared static strings.
    /// </summary>
    public static class StaticStrings
    {
        // The name of the company that developed this solution for SharePoint.
        private static readonly string _companyName = "Melretro";

        /// <summary>
        /// Name of the company.
        /// </summary>
        /// <value>
        /// The name of the company.
        /// </value>
        public static string CompanyName
        {
            // The static fields below are initialised in declaration order, so each name built
            // from an earlier property sees that property's value only because its field is
            // declared first; reordering them would make a composed name pick up null.
            get { return _companyName; }
        }

        // The name of this solution for Microsoft SharePoint, short version.
        private static readonly string _applicationNameShort = "enterprise manager";

        /// <summary>
        /// Short name of the application.
        /// </summary>
        public static string ApplicationNameShort
        {
            get { return _applicationNameShort; }
        }

        // The name of this solution for Microsoft SharePoint.
        private static readonly string _applicationName = "SharePoint " + ApplicationNameShort;

        /// <summary>
        /// Name of the application.
        /// </summary>
        /// <value>
        /// The name of the application.
        /// </value>
        public static string ApplicationName
        {
            // Composes to "SharePoint enterprise manager", which is also typed out by hand in the
            // job title of FeatureSchedulerJobDefinition, so a rename here does not reach that
            // title.
            get { return _applicationName; }
        }

        // The name of this solution for Microsoft SharePoint.
        private static readonly string _productName = CompanyName + " " + ApplicationName;

        /// <summary>
        /// Name of the product.
        /// </summary>
        /// <value>
        /// The name of the product.
        /// </value>
        public static string ProductName
        {
            // Company name, a space and the application name; every job name and description below
            // is built from this value.
            get { return _productName; }
        }
        #region ---------------------------------------- [ Job Definition ] ----------------------------------------

        // The name of the feature scheduler job definition that gets installed into Microsoft SharePoint.
        private static readonly string _featureSchedulerJobDefinitionName = ProductName + " Scheduled Reports Monitor";

        /// <summary>
        /// Gets the name of the feature scheduler job definition.
        /// </summary>
        /// <value>
        /// The name of the feature scheduler job definition.
        /// </value>
        public static string FeatureSchedulerJobDefinitionName
        {
            // The installer matches an existing job on this exact name before deleting and
            // recreating it, so changing it leaves jobs created under the old name in place.
            get { return _featureSchedulerJobDefinitionName; }
        }

        // The description of the feature scheduler job definition.
        private static readonly string _featureSchedulerJobDefinitionDescription = "Runs " + ProductName + " scheduled reports";

        /// <summary>
        /// Gets the description of the feature scheduler job definition.
        /// </summary>
        /// <value>
        /// The description of the feature scheduler job definition.
        /// </value>
        public static string FeatureSchedulerJobDefinitionDescription
        {
            get { return _featureSchedulerJobDefinitionDescription; }
        }

        #endregion ---------------------------------------- [ Job Definition ] ----------------------------------------

        #region ---------------------------------------- [ SharePoint Configuration Settings ] ----------------------------------------

        // The name of the setting that identifies the URL of this solution for Microsoft SharePoint; found within SharePoint's list of Properties for the SPFarm object.
        private static readonly string _spemApplicationUrl = "SPEMApplicationUrl";

        /// <summary>
        /// Gets the spem application URL.
        /// </summary>
        /// <value>
        /// The spem application URL.
        /// </value>
        public static string SPEMApplicationUrl
        {
            // Key into the farm property bag, not the URL itself; the timer job refuses to run
            // until a farm property with this exact key exists.
            get { return _spemApplicationUrl; }
        }

        // The name of the setting that identifies the connection string for Microsoft SharePoint; found within SharePoint's list of Properties for the SPFarm object.
        private static readonly string _spemDbConnectionString = "SPEMDBConnectionString";

        /// <summary>
        /// Gets the spem db connection string.
        /// </summary>
        /// <value>
        /// The spem db connection string.
        /// </value>
        public static string SPEMDBConnectionString
        {
            // Only the key name is held here; the connection string itself is read from the farm
            // property bag.
            get { return _spemDbConnectionString; }
        }

        #endregion ---------------------------------------- [ SharePoint Configuration Settings ] ----------------------------------------
    }
}
