/*
 * Manages the feature scheduler timer job from the local SharePoint server: it finds which server
 * holds the job, checks for a timer service instance here, moves the job to this server and
 * updates it. AddScheduledReportsMonitorTimerJob relies on GetServerTimerJobInstalledOn to decide
 * whether an uninstall must come before the install.
 */
using System;
using System.Linq;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Framework.SPEM.FeatureSchedulerJob;
using Microsoft.SharePoint.Administration;

namespace FENSAREX.SharePoint.WinApp.SPEM.Configurator
{
    internal class TimerJobHelper
    {
        internal static string GetServerTimerJobInstalledOn(string jobName)
        {
            SPTimerService spTimerService = SPFarm.Local.TimerService;
            // The lookup always uses StaticStrings.FeatureSchedulerJobDefinitionName, and the
            // first matching definition in the farm wins.
            SPJobDefinition jobDefinition =
              spTimerService.JobDefinitions.FirstOrDefault(spJobDefinition => StaticStrings.FeatureSchedulerJobDefinitionName.Equals(spJobDefinition.Name));

            if (jobDefinition == null)
            {
                return null;
            }
            return jobDefinition.Server.Name;
        }

        internal static bool IsTimerServiceRunning()
        {
            SPTimerService spTimerService = SPFarm.Local.TimerService;
            string timerServiceTypeName = spTimerService.TypeName;
            // True when this server hosts any service instance whose TypeName equals the farm
            // timer service's; only presence is tested, not the instance status.
            return SPServer.Local.ServiceInstances.Any(
                serviceInstance =>
                serviceInstance.TypeName.Equals(timerServiceTypeName));
        }
       
        internal static  void AddScheduledReportsMonitorTimerJob()
        
        {
            string jobInstalledOn = GetServerTimerJobInstalledOn(StaticStrings.FeatureSchedulerJobDefinitionName);
            // The comparison ignores case, so a server name that differs only in case counts as
            // local and no uninstall happens.
            if (jobInstalledOn != null && !jobInstalledOn.Equals(SPServer.Local.Name, StringComparison.InvariantCultureIgnoreCase))
            {
                FeatureSchedulerJobDefinition.UninstallJob(StaticStrings.FeatureSchedulerJobDefinitionName);
            }
            FeatureSchedulerJobDefinition.InstallJob(SPServer.Local);
        }

        internal static void Update()
        {
            FeatureSchedulerJobDefinition.Update(StaticStrings.FeatureSchedulerJobDefinitionName);
        }
    }
}
