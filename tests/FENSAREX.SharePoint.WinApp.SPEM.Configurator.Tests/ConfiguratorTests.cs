using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Framework.SPEM.FeatureSchedulerJob;
using FENSAREX.SharePoint.WinApp.SPEM.Configurator;
using Microsoft.SharePoint.Administration;
using SpemWinAppTests;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FENSAREX.SharePoint.WinApp.SPEM.Configurator.Tests
{
    public class ConfiguratorTests
    {
        private const string JobName = "Melretro SharePoint enterprise manager Scheduled Reports Monitor";

        /// <summary>The sample farm (farm.xml, not configured yet) and a new wizard run on this thread.</summary>
        private static void Fresh(string farmFile = null)
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            SPFarm.Reload(farmFile);
            WinForms.SetStatic(typeof(ProvisionManager), "propInstance", null);
            WinForms.SetStatic(typeof(ErrorManager), "instance", null);
            Program.NoValidation = false;
        }

        private static void Next(Form form)
        {
            WinForms.Get<Button>(form, "ButtonNext").PerformClick();
            WinForms.Pump();
        }

        private static void SelectWebApplication(Form form, string name)
        {
            ListView list = WinForms.Get<ListView>(WinForms.Get<CtrlSelectWebApp>(form, "_CtrlSelectWebApp"), "ListViewWebApps");
            foreach (ListViewItem item in list.Items) item.Selected = item.Text == name;
        }

        [Fact]
        public void WizardListsWebApplicationsChecksTheAdministratorAndTheDatabaseName()
        {
            Fresh();
            using (MessageBoxes boxes = new MessageBoxes())
            using (FormMain form = new FormMain())
            {
                form.Show();
                WinForms.Pump();
                Next(form);

                ListView list = WinForms.Get<ListView>(WinForms.Get<CtrlSelectWebApp>(form, "_CtrlSelectWebApp"), "ListViewWebApps");
                Assert.Equal(new[] { "SharePoint - 80", "SharePoint - Portal", "SharePoint - Teams", "SharePoint - My Sites" },
                    list.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal("http://localhost:8080/", list.Items[0].SubItems[1].Text);

                SelectWebApplication(form, "SharePoint - My Sites");
                Next(form);
                Assert.Equal(2, ProvisionManager.Instance.CurrentStep);
                Assert.Equal("You must select a Web Application that has an existing top-level site collection.", boxes.Texts.Last());

                SelectWebApplication(form, "SharePoint - 80");
                Next(form);
                Assert.Equal(3, ProvisionManager.Instance.CurrentStep);
                Assert.Equal("http://localhost:8080/_layouts/spem", ProvisionManager.Instance.SPEMApplicationUrl);

                CtrlAdminUser adminPage = WinForms.Get<CtrlAdminUser>(form, "_CtrlAdminUser");
                adminPage.TextSPEMAdminUser.Text = @"CONTOSO\nobody";
                Next(form);
                Assert.Equal(3, ProvisionManager.Instance.CurrentStep);
                Assert.Equal(@"CONTOSO\nobody user is not found. Please provide a valid user account.", boxes.Texts.Last());

                adminPage.TextSPEMAdminUser.Text = @"CONTOSO\jsmith";
                Next(form);
                Assert.Equal(4, ProvisionManager.Instance.CurrentStep);
                Assert.Equal(@"CONTOSO\jsmith", ProvisionManager.Instance.SPEMAdminUser);

                CtrlDatabaseProps databasePage = WinForms.Get<CtrlDatabaseProps>(form, "_CtrlDatabaseProps");
                Assert.Equal("127.0.0.1", databasePage.TextDatabaseServer.Text);
                databasePage.TextDatabaseName.Text = "Melretro/SPEM";
                Next(form);
                Assert.Equal(4, ProvisionManager.Instance.CurrentStep);
                Assert.Equal("Database name contains invalid filename character(s)", boxes.Texts.Last());
            }
        }

        [Fact]
        public void FinishRunsProvisionWhoseDatabaseStepEndsInTheErrorHandling()
        {
            Fresh();
            Program.NoValidation = true;
            using (MessageBoxes boxes = new MessageBoxes())
            using (FormMain form = new FormMain())
            {
                form.Show();
                WinForms.Pump();
                for (int step = 1; step < 6; step++) Next(form);
                Assert.Equal(6, ProvisionManager.Instance.CurrentStep);
                Assert.Equal(TimerJobActionType.InstallNew, ProvisionManager.Instance.TimerJobAction);
                int shown = boxes.Texts.Count;

                Button finish = WinForms.Get<Button>(form, "ButtonNext");
                Assert.Equal("Finish", finish.Text);
                finish.PerformClick();
                Panel progress = WinForms.Get<Panel>(form, "PanelProgress");
                WinForms.PumpUntil(() => !progress.Visible, 120);

                // The first database call fails (no SQL Server): its error is shown, the summary
                // comes back for another try and nothing later in the chain ran.
                Assert.False(progress.Visible);
                Assert.Equal(shown + 1, boxes.Texts.Count);
                Assert.True(finish.Enabled);
                Assert.Equal("Finish", finish.Text);
                Assert.False(SPFarm.Local.Properties.ContainsKey(StaticStrings.SPEMApplicationUrl));
                Assert.Empty(SPFarm.Local.TimerService.JobDefinitions.Where(j => j.Name == JobName));
            }
        }

        [Fact]
        public void FarmStepsOfProvisionGrantPoliciesInstallTheTimerJobAndStoreTheFarmProperties()
        {
            Fresh();
            using (MessageBoxes boxes = new MessageBoxes())
            {
                ProvisionManager manager = ProvisionManager.Instance;
                Assert.True(manager.IsNew);
                manager.SelectedWebApplication = manager.WebApplications.Single(w => w.Name == "SharePoint - 80");
                Assert.True(manager.VerifyWebAppProps());
                manager.SPEMDatabaseConnectionString = "Data Source=127.0.0.1;Initial Catalog=Melretro_SPEM;Integrated Security=True";
                manager.TimerJobAction = TimerJobActionType.InstallNew;

                WinForms.Call(manager, "ValidateWebApplications");
                WinForms.Call(manager, "InstallTimerJob");
                WinForms.Call(manager, "AddFarmProperties");

                Assert.False(ErrorManager.GetInstance().HasErrors, string.Join(" | ", boxes.Texts));
                Assert.Empty(manager.ErrorValidateWebApplications);
                SPWebApplication mySites = manager.WebApplications.Single(w => w.Name == "SharePoint - My Sites");
                SPPolicy policy = mySites.Policies.Cast<SPPolicy>().Single(p => p.UserName == @"CONTOSO\spapppool");
                Assert.Contains("Full Control", policy.PolicyRoleBindings.Cast<SPPolicyRole>().Select(r => r.Name));
                Assert.DoesNotContain(manager.WebApplications.Single(w => w.Name == "SharePoint - Portal").Policies.Cast<SPPolicy>(),
                    p => p.UserName == @"CONTOSO\spapppool");
                Assert.Equal("SPWEB01", SPFarm.Local.TimerService.JobDefinitions.Single(j => j.Name == JobName).Server.Name);
                Assert.Equal("http://localhost:8080/_layouts/spem", SPFarm.Local.Properties[StaticStrings.SPEMApplicationUrl]);

                // With both properties stored, the next run of the wizard is an upgrade of that installation.
                WinForms.SetStatic(typeof(ProvisionManager), "propInstance", null);
                Assert.False(ProvisionManager.Instance.IsNew);
                Assert.Equal("Melretro_SPEM", ProvisionManager.Instance.SPEMDatabaseName);
                Assert.Equal("SharePoint - 80", ProvisionManager.Instance.SelectedWebApplication.Name);
            }
        }

        [Fact]
        public void UpgradeOfAnInstallationWithASqlLoginKeepsThatLogin()
        {
            Fresh();
            SPFarm.Local.Properties.Add(StaticStrings.SPEMApplicationUrl, "http://localhost:8080/_layouts/spem");
            SPFarm.Local.Properties.Add(StaticStrings.SPEMDBConnectionString,
                "Data Source=127.0.0.1;Initial Catalog=Melretro_SPEM;User Id=spem;Password=spem-pass;");
            using (MessageBoxes boxes = new MessageBoxes())
            {
                ProvisionManager manager = ProvisionManager.Instance;
                Assert.False(manager.IsNew);

                // The 3.x update rebuilds the connection string (its script then fails: no SQL Server).
                WinForms.Call(manager, "UpdateDatabase");
                var stored = new System.Data.SqlClient.SqlConnectionStringBuilder(manager.SPEMDatabaseConnectionString);
                Assert.False(stored.IntegratedSecurity);
                Assert.Equal("spem", stored.UserID);
                Assert.Equal("spem-pass", stored.Password);
            }
        }

        [Fact]
        public void TimerJobPageChoosesTheActionFromTheTimerServiceAndWhereTheJobIs()
        {
            string farm = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "farm.xml"));
            string twoServers = Path.Combine(Path.GetTempPath(), "spem-two-servers.xml");
            File.WriteAllText(twoServers, farm.Replace("  <WebApplication Id=\"0b1c",
                "  <Server Name=\"SPWEB02\">\n    <ServiceInstance Type=\"Microsoft SharePoint Foundation Timer\" Name=\"SPTimerV4\" />\n  </Server>\n  <WebApplication Id=\"0b1c"));
            string noTimer = Path.Combine(Path.GetTempPath(), "spem-no-timer.xml");
            File.WriteAllText(noTimer, Regex.Replace(farm, ".*Microsoft SharePoint Foundation Timer.*\n", ""));

            Fresh(twoServers);
            using (CtrlTimerJobInform page = new CtrlTimerJobInform())
            {
                page.RefreshTimerJobInfo();
                Assert.Equal(TimerJobActionType.InstallNew, page.TimerJobAction);
                Assert.Null(page.InstalledOnServerName);

                FeatureSchedulerJobDefinition.InstallJob(SPFarm.Local.Servers["SPWEB02"]);
                page.RefreshTimerJobInfo();
                Assert.Equal(TimerJobActionType.RemoveExistingAndInstall, page.TimerJobAction);
                Assert.Equal("SPWEB02", page.InstalledOnServerName);

                TimerJobHelper.AddScheduledReportsMonitorTimerJob();
                page.RefreshTimerJobInfo();
                Assert.Equal(TimerJobActionType.KeepExisting, page.TimerJobAction);
                Assert.Equal("SPWEB01", page.InstalledOnServerName);
                Assert.Single(SPFarm.Local.TimerService.JobDefinitions.Where(j => j.Name == JobName));
            }

            Fresh(noTimer);
            using (CtrlTimerJobInform page = new CtrlTimerJobInform())
            {
                page.RefreshTimerJobInfo();
                Assert.Equal(TimerJobActionType.CantInstall, page.TimerJobAction);
            }
        }

        [Fact]
        public void DatabasePageNeedsServerAndName()
        {
            Fresh();
            using (MessageBoxes boxes = new MessageBoxes())
            {
                ProvisionManager manager = ProvisionManager.Instance;
                manager.SPEMDatabaseServer = "";
                Assert.False(manager.VerifyDatabaseProps());
                manager.SPEMDatabaseServer = "127.0.0.1";
                manager.SPEMDatabaseName = "";
                Assert.False(manager.VerifyDatabaseProps());
                Assert.Equal(new[] { "Please provide a database server.", "Please provide a database name." }, boxes.Texts);
            }
        }

        private static readonly string[] UpdateScripts = { "Update.sql", "Update4.0to5.0.sql", "Update5.0to5.1.sql", "Update5.1to5.2.sql", "Update5.2to5.3.sql" };

        [Fact]
        public void EmbeddedScriptsAreFoundByNameAndEachProcedureOrViewStartsItsBatch()
        {
            string[] names = UpdateScripts.Prepend("Script.sql").Append("StaticData.sql").ToArray();
            Assert.Equal(Options.Script, new StreamReader(Options.GetEmbeddedResource("FENSAREX.SharePoint.WinApp.SPEM.Configurator.Script.sql")).ReadToEnd());
            Assert.Contains("ALTER TABLE", OptionsUpdate.Script);

            ScriptExecutor executor = new ScriptExecutor();
            MethodInfo split = typeof(ScriptExecutor).GetMethod("SplitScriptByGo", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (string name in names)
            {
                Stream stream = Options.GetEmbeddedResource("FENSAREX.SharePoint.WinApp.SPEM.Configurator." + name);
                Assert.True(stream != null, name);
                string script = new StreamReader(stream).ReadToEnd();
                Array batches = (Array)split.Invoke(executor, new object[] { script });
                Assert.True(batches.Length > 0, name);
                foreach (object batch in batches)
                {
                    string text = (string)batch.GetType().GetField("Statement").GetValue(batch);
                    string code = Regex.Replace(text, @"^\s*--.*$", "", RegexOptions.Multiline).Trim();
                    Assert.DoesNotMatch(@"^\s*GO\s*$", code);
                    if (Regex.IsMatch(code, @"\bCREATE\s+(PROCEDURE|VIEW)\b"))
                    {
                        Assert.Matches(@"^CREATE\s+(PROCEDURE|VIEW)\b", code);
                    }
                }
            }

            // StaticData.sql leaves the database at the version the configurator expects.
            object schemaVersion = typeof(ProvisionManager).GetField("SCHEMA_VERSION", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(ProvisionManagerForScripts());
            Assert.Contains("VALUES (N'SchemaVersion', N'" + schemaVersion + "')",
                new StreamReader(Options.GetEmbeddedResource("FENSAREX.SharePoint.WinApp.SPEM.Configurator.StaticData.sql")).ReadToEnd());
        }

        [Fact]
        public void EveryPageKeyHasAFeatureRowThatNoUpdateScriptDeletes()
        {
            Func<string, string> read = name => new StreamReader(Options.GetEmbeddedResource("FENSAREX.SharePoint.WinApp.SPEM.Configurator." + name)).ReadToEnd();
            var featureIds = Regex.Matches(read("StaticData.sql"), @"\((\d+), N'(\w+)'").Cast<Match>().ToDictionary(m => m.Groups[2].Value, m => m.Groups[1].Value);
            string updates = string.Join("\n", UpdateScripts.Select(read));

            foreach (Type page in typeof(WebApp.SPEM.BasePage).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(WebApp.SPEM.BasePage)) && !t.IsAbstract))
            {
                string key = ((WebApp.SPEM.BasePage)FormatterServices.GetUninitializedObject(page)).FeatureKey;
                Assert.True(featureIds.ContainsKey(key), key + " has no row in StaticData.sql");
                Assert.DoesNotMatch(@"DELETE FROM dbo\.\w+ WHERE FeatureID = " + featureIds[key] + @"\b", updates);
            }
        }

        private static ProvisionManager ProvisionManagerForScripts()
        {
            Fresh();
            return ProvisionManager.Instance;
        }
    }
}
