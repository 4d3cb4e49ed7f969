using System;
using System.Linq;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace FENSAREX.SharePoint.Framework.SPEM.FeatureSchedulerJob
{
    /// <summary>
    /// Timer job that posts an empty request to the application's web service each time it runs; it
    /// does no report work itself.
    /// </summary>
    public sealed class FeatureSchedulerJobDefinition : SPJobDefinition
    {
        /// <summary>
        /// A Description field.
        /// </summary>
        private string _description = FENSAREX.SharePoint.Core.SPEM.StaticStrings.FeatureSchedulerJobDefinitionDescription;

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description
        {
            get { return _description; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureSchedulerJobDefinition"/> class.
        /// </summary>
        public FeatureSchedulerJobDefinition()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureSchedulerJobDefinition"/> class.
        /// </summary>
        /// <param name="jobName">Name of the job.</param>
        /// <param name="service">The service.</param>
        /// <param name="server">The server.</param>
        /// <param name="targetType">Type of the target.</param>
        public FeatureSchedulerJobDefinition(string jobName, SPService service, SPServer server, SPJobLockType targetType)
            : base(jobName, service, server, targetType)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureSchedulerJobDefinition"/> class.
        /// </summary>
        /// <param name="jobName">Name of the job.</param>
        /// <param name="webApplication">The web application.</param>
        public FeatureSchedulerJobDefinition(string jobName, SPWebApplication webApplication)
            // ReSharper disable once IntroduceOptionalParameters.Global
            : base(jobName, webApplication, null, SPJobLockType.Job)
        {
            // Fixed title used in this job's error messages; the farm-level installer overwrites
            // Title with the definition name instead.
            Title = "SharePoint enterprise manager Feature Scheduler";
        }

        /// <summary>
        /// Every failure is thrown rather than logged, so the timer service records the run as
        /// failed and tries again at the next scheduled minute.
        /// </summary>
        public override void Execute(Guid targetInstanceId)
        {
            var farm = SPFarm.Local;
            if (farm == null)
            {
                throw new Exception(
                    String.Format("{0} could not access the local farm to check for pending schedules.",
                        Title));
            }
            if (!farm.Properties.ContainsKey(FENSAREX.SharePoint.Core.SPEM.StaticStrings.SPEMApplicationUrl))
            {
                throw new Exception(
                    String.Format("{0} could not locate the Application URL to check for pending schedules. SharePoint enterprise manager must be configured before the job can run.",
                        Title));
            }

            // Setting Path replaces any path already in the configured URL, so the property must
            // hold only scheme, host and port; a site path stored there would be dropped.
            var uri = new UriBuilder(farm.Properties[FENSAREX.SharePoint.Core.SPEM.StaticStrings.SPEMApplicationUrl].ToString())
            {
                Path = "_layouts/spem/WebServices/FarmManager.asmx/ExecutePendingSchedules"
            };

            var request = System.Net.WebRequest.Create(uri.ToString());
            request.UseDefaultCredentials = true;
            request.Method = "POST";
            // A POST with a zero length body still has to state its length, or the request may not
            // be sent as an empty POST.
            request.ContentLength = 0;

            try
            {
                // The response is opened only so the call completes and is then disposed; its
                // content is never read, and an HTTP error status reaches the catch as an
                // exception.
                using (request.GetResponse())
                {
                }
            }
            catch (Exception ex)
            {
                // The inner exception is kept so the timer log shows both the URI that was tried
                // and the underlying network or HTTP cause.
                throw new Exception(
                    String.Format("{0} was unable to check pending schedules at URI '{1}': {2}",
                        Title,
                        uri.ToString(),
                        ex.Message), ex);
            }
        }

        /// <summary>
        /// Installs the job.
        /// </summary>
        /// <param name="spServer">The sp server.</param>
        /// <returns>True if the job exists after installation.</returns>
        public static bool InstallJob(SPServer spServer)
        {
            // Installs under the standard name and description from StaticStrings.
            return InstallJob(FENSAREX.SharePoint.Core.SPEM.StaticStrings.FeatureSchedulerJobDefinitionName,
                FENSAREX.SharePoint.Core.SPEM.StaticStrings.FeatureSchedulerJobDefinitionDescription, spServer);
        }

        /// <summary>
        /// Installs the job.
        /// </summary>
        /// <param name="jobDefinitionName">Name of the job definition.</param>
        /// <param name="jobDefinitionDescription">The job definition description.</param>
        /// <param name="spServer">The sp server.</param>
        /// <returns>True if the job exists after installation.</returns>
        public static bool InstallJob(string jobDefinitionName, string jobDefinitionDescription, SPServer spServer)
        {
            // Reference to the timer job that processes "asynchronous" scheduled jobs.
            var spTimerService = SPFarm.Local.TimerService;

            // Verify the job does not already exist.
            if (spTimerService.JobDefinitions.Any(spJobDefinition => !string.IsNullOrEmpty(spJobDefinition.Name) && spJobDefinition.Name.Equals(jobDefinitionName)))
            {
                // An existing job with the same name is deleted first, so repeating an install
                // replaces the job instead of adding a second one.
                UninstallJob(jobDefinitionName);
            }

            // Create the job.
            var jobDefinition = new FeatureSchedulerJobDefinition(jobDefinitionName, SPFarm.Local.TimerService, spServer, SPJobLockType.Job)
            {
                Title = jobDefinitionName
            };

            // A null or empty description leaves the standard one from StaticStrings in place.
            if (!string.IsNullOrEmpty(jobDefinitionDescription))
            {
                jobDefinition._description = jobDefinitionDescription;
            }

            // Run this job once every minute.
            var schedule = new SPMinuteSchedule { BeginSecond = 0, EndSecond = 59, Interval = 1 };
            jobDefinition.Schedule = schedule;
            // Update(true) also saves the definition when one with this name is already stored.
            jobDefinition.Update(true);

            // Verify the job was created.
            return spTimerService.JobDefinitions.Any(
                       spJobDefinition =>
                           !string.IsNullOrEmpty(spJobDefinition.Name) && spJobDefinition.Name.Equals(jobDefinitionName));
        }

        /// <summary>
        /// Uninstalls the job.
        /// </summary>
        /// <param name="jobDefinitionName">Name of the job definition.</param>
        public static void UninstallJob(string jobDefinitionName)
        {
            // Reference to the timer job that processes "asynchronous" scheduled jobs.
            var spTimerService = SPFarm.Local.TimerService;

            // Delete the job if it exists.
            var jobDefinition = spTimerService.JobDefinitions.FirstOrDefault(jd => !string.IsNullOrEmpty(jd.Name) && jd.Name.Equals(jobDefinitionName));
            // A missing job is not an error, so uninstalling twice does nothing the second time.
            if (jobDefinition != null)
            {
                jobDefinition.Delete();
            }
        }

        /// <summary>
        /// Updates the specified job definition name.
        /// </summary>
        /// <param name="jobDefinitionName">Name of the job definition.</param>
        public static void Update(string jobDefinitionName)
        {
            // Reference to the timer job that processes "asynchronous" scheduled jobs.
            var spTimerService = SPFarm.Local.TimerService;

            // Update the job if it exists.
            var jobDefinition = spTimerService.JobDefinitions.FirstOrDefault(jd => !string.IsNullOrEmpty(jd.Name) && jd.Name.Equals(jobDefinitionName));
            if (jobDefinition != null)
            {
                jobDefinition.Update();
            }
        }
    }
}
