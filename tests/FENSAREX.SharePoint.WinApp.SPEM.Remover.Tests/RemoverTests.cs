/*
 * Exercises the remover form against a loaded farm. Open reloads the farm and builds the form; the
 * first test clicks Delete while MessageBoxes answers every prompt, then checks the farm's timer
 * job and properties, the form's boxes and the desktop shortcuts. A farm without the configuration
 * instead yields load errors while the form is built.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Framework.SPEM.FeatureSchedulerJob;
using Microsoft.SharePoint.Administration;
using SpemWinAppTests;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FENSAREX.SharePoint.WinApp.SPEM.Remover.Tests
{
    public class RemoverTests
    {
        private static FormMain Open(string farmFile)
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // Null leaves the choice of farm to SPFarm.Reload; a name is resolved in the test
            // output folder, where farm.xml holds a farm without the configuration.
            SPFarm.Reload(farmFile == null ? null : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, farmFile));
            return new FormMain();
        }

        [Fact]
        public void ShowsTheConfiguredFarmAndRemoveDeletesJobPropertiesAndShortcutWhileTheDatabaseDropFails()
        {
            string desktop = Path.Combine(Path.GetTempPath(), "spem-desktop-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(desktop);
            // Points the desktop folder at a fresh temp directory, so the shortcuts written here
            // are the only ones the remover can find.
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desktop);
            // The shortcut as the configurator names it, and one of another program.
            string shortcut = Path.Combine(desktop, StaticStrings.ProductName + ".url");
            File.WriteAllText(shortcut, "[InternetShortcut]\r\nURL=http://localhost:8080/_layouts/spem\r\n");
            // A shortcut with another name, which the remover must leave in place.
            File.WriteAllText(Path.Combine(desktop, "Other.url"), "[InternetShortcut]\r\n");

            using (MessageBoxes boxes = new MessageBoxes())
            using (FormMain form = Open(null))
            {
                // The configurator installs the timer job on this server.
                Assert.True(FeatureSchedulerJobDefinition.InstallJob(SPServer.Local));
                // These boxes are filled while the form is constructed, before it is shown.
                Assert.Equal("127.0.0.1", WinForms.Get<TextBox>(form, "TextDBServer").Text);
                Assert.Equal("Melretro_SPEM", WinForms.Get<TextBox>(form, "TextDBName").Text);
                Assert.Equal("http://localhost:8080/_layouts/spem", WinForms.Get<TextBox>(form, "TextSiteUrl").Text);
                form.Show();
                WinForms.Pump();

                // MessageBoxes answers the confirmation with Yes, so the removal goes ahead.
                WinForms.Get<Button>(form, "ButtonDelete").PerformClick();
                // The handler ends with Application.Exit; its quit message is taken off the queue here.
                WinForms.Pump();

                Assert.StartsWith("This will delete the database and the farm properties for SharePoint enterprise manager.", boxes.Texts[0]);
                // Dropping the database fails without SQL Server; the remover then asks for a
                // manual delete while still removing the job, the properties and the shortcut.
                Assert.Contains("You will have to delete the database Melretro_SPEM manually.", boxes.Texts);
                Assert.Empty(SPFarm.Local.TimerService.JobDefinitions.Where(j => j.Name == StaticStrings.FeatureSchedulerJobDefinitionName));
                Assert.False(SPFarm.Local.Properties.ContainsKey(StaticStrings.SPEMDBConnectionString));
                Assert.False(SPFarm.Local.Properties.ContainsKey(StaticStrings.SPEMApplicationUrl));
                Assert.Equal("", WinForms.Get<TextBox>(form, "TextDBName").Text);
                Assert.False(File.Exists(shortcut));
                Assert.True(File.Exists(Path.Combine(desktop, "Other.url")));
            }
            Directory.Delete(desktop, true);
        }

        [Fact]
        public void AFarmWithoutTheConfigurationShowsWhatIsMissing()
        {
            using (MessageBoxes boxes = new MessageBoxes())
            using (FormMain form = Open("farm.xml"))
            {
                WinForms.Pump();
                // The load errors are shown while the form is constructed and answered by
                // MessageBoxes; on failure the message lists every text.
                Assert.True(2 == boxes.Texts.Count, string.Join(" | ", boxes.Texts));
                Assert.StartsWith("Error loading database connection string from farm properties: ", boxes.Texts[0]);
                Assert.StartsWith("Error loading application URL from farm properties: ", boxes.Texts[1]);
                Assert.Equal("", WinForms.Get<TextBox>(form, "TextDBServer").Text);
            }
        }
    }
}
