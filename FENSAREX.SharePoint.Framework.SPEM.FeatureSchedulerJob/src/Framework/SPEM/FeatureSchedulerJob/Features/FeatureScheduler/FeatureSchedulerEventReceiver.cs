using System;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace FENSAREX.SharePoint.Framework.SPEM.FeatureSchedulerJob.Features.FeatureScheduler
{
    /// <summary>
    /// This class handles events raised during feature activation, deactivation, installation, uninstallation, and upgrade.
    /// </summary>
    /// <remarks>
    /// The GUID attached to this class may be used during packaging and should not be modified.
    /// </remarks>
    [Guid("20de6c0a-df6d-4a87-8a76-5c7890f05e22")]
    public class FeatureSchedulerEventReceiver : SPFeatureReceiver
    {
        /// <summary>
        /// The feature stores its per web application job under this name, which differs from the
        /// farm-level name in StaticStrings, so the two installers never find or remove each
        /// other's jobs.
        /// </summary>
        private const string JobName = "SPemFeatureScheduler";

        /// <summary>
        /// Deleting before installing lets a reactivation replace the job instead of leaving a
        /// duplicate under the same name.
        /// </summary>
        public override void FeatureActivated(SPFeatureReceiverProperties properties)
        {
            // Make sure the job definition isn't already installed.
            DeleteJob(properties);

            // Attempt to install the job definition now.
            InstallJob(properties);
        }

        public override void FeatureDeactivating(SPFeatureReceiverProperties properties)
        {
            // The job is shared by the whole web application, so keep it while another site collection still uses the feature.
            if (!IsActiveOnOtherSite(properties))
                DeleteJob(properties);
        }

        private static bool IsActiveOnOtherSite(SPFeatureReceiverProperties properties)
        {
            if (properties == null)
                return false;

            var site = properties.Feature.Parent as SPSite;
            if (site == null)
                return false;

            foreach (SPSite other in site.WebApplication.Sites)
            {
                try
                {
                    if (other.ID != site.ID && other.Features[properties.Feature.DefinitionId] != null)
                        return true;
                }
                finally
                {
                    other.Dispose();
                }
            }
            return false;
        }

        private static void InstallJob(SPFeatureReceiverProperties properties)
        {
            if (properties == null)
                return;

            // Only a site-scoped activation is handled; any other parent type makes these methods
            // return silently.
            var site = properties.Feature.Parent as SPSite;
            if (site == null)
                return;

            // Webapplication for this particular job, as opposed to the rest that are farm.  Last NULL is the SERVER for which we don't need to worry about this.
            var jobDefinition = new FeatureSchedulerJobDefinition(JobName, site.WebApplication);
            var schedule = new SPMinuteSchedule { BeginSecond = 0, EndSecond = 59, Interval = 1 }; // Run once every minute
            jobDefinition.Schedule = schedule;
            jobDefinition.Update();
        }

        private static void DeleteJob(SPFeatureReceiverProperties properties)
        {
            if (properties == null)
                return;

            var site = properties.Feature.Parent as SPSite;
            if (site == null)
                return;

            // The matches are copied to a list first because deleting while enumerating the live
            // collection would change it during the loop.
            var jobsToDelete = (site.WebApplication.JobDefinitions.Where(job => job.Name == JobName)).ToList();
            foreach (var job in jobsToDelete)
            {
                job.Delete();
            }
        }

        public override void FeatureInstalled(SPFeatureReceiverProperties properties)
        {
        }

        public override void FeatureUninstalling(SPFeatureReceiverProperties properties)
        {
        }
    }
}
