/*
 * Checks the web application policies form: after loading, it lists each web application with its
 * pool account and the access that the account in TextAccount has there, and Fix grants Full
 * Control where that access is missing. A farm without the application URL shows a single error
 * and an empty list.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.SharePoint.Administration;
using SpemWinAppTests;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FENSAREX.SharePoint.WinApp.SPEM.WebAppPolicies.Tests
{
    public class WebAppPoliciesTests
    {
        private static FormMain Open(string farmFile)
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            SPFarm.Reload(farmFile == null ? null : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, farmFile));
            return new FormMain();
        }

        private static string[] Rows(FormMain form)
        {
            // Each row reads as name, column 1 and column 3, with column 2 left out; a row with
            // fewer than four columns would throw.
            return WinForms.Get<ListView>(form, "ListViewWebApps").Items.Cast<ListViewItem>()
                .Select(i => i.Text + ": " + i.SubItems[1].Text + ": " + i.SubItems[3].Text).ToArray();
        }

        [Fact]
        public void ListsTheAccessOfThePoolAccountAndFixAddsFullControlWhereItLacks()
        {
            using (MessageBoxes boxes = new MessageBoxes())
            using (FormMain form = Open(null))
            {
                form.Show();
                WinForms.Pump();
                Assert.Equal(@"CONTOSO\spapppool", WinForms.Get<TextBox>(form, "TextAccount").Text);
                // One row per kind of access; only My Sites, with No Access, needs fixing.
                Assert.Equal(new[]
                {
                    @"SharePoint - 80: CONTOSO\spapppool: SPSM Web Application",
                    @"SharePoint - Portal: CONTOSO\spapppool: Application Pool Access",
                    @"SharePoint - Teams: CONTOSO\spteams: Web Application Policy Access",
                    @"SharePoint - My Sites: CONTOSO\spmysites: No Access"
                }, Rows(form));
                Button fix = WinForms.Get<Button>(form, "ButtonFix");
                // Shown because at least one row lacks access.
                Assert.True(fix.Visible);

                fix.PerformClick();
                WinForms.Pump();

                // Fix runs without showing any message box.
                Assert.Empty(boxes.Texts);
                Assert.Equal(@"SharePoint - My Sites: CONTOSO\spmysites: Web Application Policy Access", Rows(form)[3]);
                // Hidden again once no row lacks access.
                Assert.False(fix.Visible);
                SPWebApplication mySites = SPWebService.ContentService.WebApplications.Single(w => w.Name == "SharePoint - My Sites");
                SPPolicy policy = mySites.Policies.Cast<SPPolicy>().Single(p => p.UserName == @"CONTOSO\spapppool");
                // The new policy has exactly one binding, Full Control.
                Assert.Equal(new[] { "Full Control" }, policy.PolicyRoleBindings.Cast<SPPolicyRole>().Select(r => r.Name));
            }
        }

        [Fact]
        public void AFarmWithoutTheApplicationUrlShowsTheErrorAndListsNothing()
        {
            using (MessageBoxes boxes = new MessageBoxes())
            using (FormMain form = Open("farm.xml"))
            {
                WinForms.Pump();
                // Exactly one error box; with no application URL, neither rows nor an account are
                // loaded.
                Assert.Single(boxes.Texts);
                Assert.Empty(Rows(form));
                Assert.Equal("", WinForms.Get<TextBox>(form, "TextAccount").Text);
            }
        }
    }
}
