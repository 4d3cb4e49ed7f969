using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using FENSAREX.SharePoint.Core.SPEM;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Xunit;

// The stand-in farm is process-wide, so the tests run one after another, each on a fresh copy.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FENSAREX.SharePoint.Framework.SPEM.FeatureSchedulerJob.Tests
{
    public class FeatureSchedulerTests
    {
        private static readonly Guid FeatureId = new Guid("20de6c0a-df6d-4a87-8a76-5c7890f05e22");
        private const string JobName = "SPemFeatureScheduler";

        public FeatureSchedulerTests()
        {
            SPFarm.Reload(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "farm.xml"));
        }

        private static SPSite Site()
        {
            return new SPSite("http://intranet.contoso.local/");
        }

        private static string[] WebAppJobs()
        {
            return Site().WebApplication.JobDefinitions.Select(j => j.Name).ToArray();
        }

        /// <summary>An HttpListener on 127.0.0.1 that answers each request with the given status and records it.</summary>
        private sealed class SpemService : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();
            public readonly List<string> Calls = new List<string>();

            public SpemService(HttpStatusCode status)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                Url = string.Format("http://127.0.0.1:{0}", ((IPEndPoint)probe.LocalEndpoint).Port);
                probe.Stop();
                listener.Prefixes.Add(Url + "/");
                listener.Start();
                listener.BeginGetContext(OnRequest, status);
            }

            public string Url { get; private set; }

            private void OnRequest(IAsyncResult result)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.EndGetContext(result);
                }
                catch (Exception)
                {
                    return;
                }
                lock (Calls) Calls.Add(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " " + context.Request.ContentLength64);
                context.Response.StatusCode = (int)(HttpStatusCode)result.AsyncState;
                context.Response.Close();
                listener.BeginGetContext(OnRequest, result.AsyncState);
            }

            public void Dispose()
            {
                listener.Close();
            }
        }

        [Fact]
        public void ActivatedFeatureAddsTheJobWhichPostsToTheSpemServiceAndDeactivationRemovesIt()
        {
            using (SpemService service = new SpemService(HttpStatusCode.OK))
            {
                SPFarm.Local.Properties[StaticStrings.SPEMApplicationUrl] = service.Url;
                SPSite site = Site();

                site.Features.Add(FeatureId);
                SPJobDefinition job = site.WebApplication.JobDefinitions.Single(j => j.Name == JobName);
                SPMinuteSchedule schedule = Assert.IsType<SPMinuteSchedule>(job.Schedule);
                Assert.Equal(1, schedule.Interval);
                job.Execute(Guid.NewGuid());
                site.Features.Remove(FeatureId);

                Assert.Equal(new[] { "POST /_layouts/spem/WebServices/FarmManager.asmx/ExecutePendingSchedules 0" }, service.Calls);
                Assert.DoesNotContain(JobName, WebAppJobs());
                Assert.Contains("job-usage-analysis", WebAppJobs());
            }
        }

        [Fact]
        public void JobStaysWhileAnotherSiteOfTheWebApplicationKeepsTheFeature()
        {
            string farm = Path.Combine(Path.GetTempPath(), "farm-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(farm, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "farm.xml"))
                .Replace("  </WebApplication>", "    <Site Id=\"5a000000-0000-4000-8000-000000000012\" Url=\"/sites/hr\" ContentDatabase=\"WSS_Content\">"
                    + "<Web Id=\"5b000000-0000-4000-8000-000000000012\" Title=\"HR\" Template=\"1\" /></Site>\n  </WebApplication>"));
            try
            {
                SPFarm.Reload(farm);
                SPSite root = Site();
                SPSite hr = new SPSite("http://intranet.contoso.local/sites/hr");
                root.Features.Add(FeatureId);
                hr.Features.Add(FeatureId);

                root.Features.Remove(FeatureId);
                Assert.Single(WebAppJobs(), JobName);

                hr.Features.Remove(FeatureId);
                Assert.DoesNotContain(JobName, WebAppJobs());
            }
            finally
            {
                File.Delete(farm);
            }
        }

        [Fact]
        public void FeatureActivatedOnAWebApplicationAddsNoJob()
        {
            SPWebApplication webApp = Site().WebApplication;

            webApp.Features.Add(FeatureId);

            Assert.DoesNotContain(JobName, WebAppJobs());
        }

        [Fact]
        public void JobRefusesToRunBeforeTheApplicationUrlIsConfigured()
        {
            FeatureSchedulerJobDefinition job = new FeatureSchedulerJobDefinition(JobName, Site().WebApplication);

            Exception ex = Assert.Throws<Exception>(() => job.Execute(Guid.Empty));

            Assert.Contains("could not locate the Application URL", ex.Message);
        }

        [Fact]
        public void AnHttpErrorOfTheServiceFailsTheRunWithTheUriTried()
        {
            using (SpemService service = new SpemService(HttpStatusCode.InternalServerError))
            {
                SPFarm.Local.Properties[StaticStrings.SPEMApplicationUrl] = service.Url;
                FeatureSchedulerJobDefinition job = new FeatureSchedulerJobDefinition(JobName, Site().WebApplication);

                Exception ex = Assert.Throws<Exception>(() => job.Execute(Guid.Empty));

                Assert.Contains(service.Url + "/_layouts/spem/WebServices/FarmManager.asmx/ExecutePendingSchedules", ex.Message);
                Assert.IsType<WebException>(ex.InnerException);
            }
        }

        [Fact]
        public void FarmJobIsInstalledOnceUnderTheStandardNameAndUninstalled()
        {
            SPServer server = SPFarm.Local.Servers.First();

            Assert.True(FeatureSchedulerJobDefinition.InstallJob(server));
            Assert.True(FeatureSchedulerJobDefinition.InstallJob(server));
            Assert.Single(SPFarm.Local.TimerService.JobDefinitions, j => j.Name == StaticStrings.FeatureSchedulerJobDefinitionName);

            FeatureSchedulerJobDefinition.UninstallJob(StaticStrings.FeatureSchedulerJobDefinitionName);

            Assert.Empty(SPFarm.Local.TimerService.JobDefinitions);
        }

        [Fact]
        public void FarmJobIsInstalledUnderTheGivenName()
        {
            Assert.True(FeatureSchedulerJobDefinition.InstallJob("custom-scheduler", null, SPFarm.Local.Servers.First()));

            Assert.Equal(new[] { "custom-scheduler" }, SPFarm.Local.TimerService.JobDefinitions.Select(j => j.Name).ToArray());
        }
    }
}
