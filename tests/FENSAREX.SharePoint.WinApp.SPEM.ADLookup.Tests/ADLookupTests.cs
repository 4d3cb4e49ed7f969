/*
 * Drives the account lookup form through its UI: each test types an account into the name box,
 * clicks Go, pumps the message loop and then reads the message label and the two list views back
 * through reflection on the form's private fields. Parallel runs are disabled for the assembly
 * because the tests share the thread's message loop, and each test installs a Windows Forms
 * synchronization context before it builds the form.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SpemWinAppTests;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FENSAREX.SharePoint.WinApp.SPEM.ADLookup.Tests
{
    public class ADLookupTests
    {
        /// <summary>
        /// Pumping after the click lets the work the click queued on the message loop finish before
        /// the caller reads the form.
        /// </summary>
        private static void Go(FormMain form, string account)
        {
            WinForms.Get<TextBox>(form, "TextAccountName").Text = account;
            WinForms.Get<Button>(form, "ButtonGo").PerformClick();
            WinForms.Pump();
        }

        /// <summary>
        /// Maps each property row's first column to its second; a row with no second column maps to
        /// null, and two rows with the same name make ToDictionary throw.
        /// </summary>
        private static Dictionary<string, string> Properties(FormMain form)
        {
            return WinForms.Get<ListView>(form, "ListViewProperties").Items.Cast<ListViewItem>()
                .ToDictionary(i => i.Text, i => i.SubItems.Count > 1 ? i.SubItems[1].Text : null);
        }

        private static string[] Members(FormMain form)
        {
            return WinForms.Get<ListView>(form, "ListViewMembers").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        [Fact]
        public void GoShowsTheAccountsPropertiesAndGroupsOrMembers()
        {
            // Installed before the form is built, so work posted through the current context lands
            // on this thread's message loop, which Pump runs.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            using (FormMain form = new FormMain())
            {
                form.Show();
                WinForms.Pump();

                Go(form, @"CONTOSO\jsmith");
                Assert.Equal("Account Found.", WinForms.Get<Label>(form, "TextMessage").Text);
                Dictionary<string, string> user = Properties(form);
                Assert.Equal("jsmith@contoso.local", user["Email Address"]);
                Assert.Equal("John Smith", user["Display Name"]);
                Assert.Equal("1001", user["Employee Id"]);
                Assert.Equal(new[] { @"CONTOSO\SharePoint Users" }, Members(form));
                Assert.Equal("Groups (1)", WinForms.Get<Label>(form, "LabelMembers").Text);

                Go(form, @"CONTOSO\SharePoint Users");
                Assert.Equal("Universal", Properties(form)["Group Scope"]);
                // Sorted because the test fixes which members are listed but not the order the
                // form lists them in.
                Assert.Equal(new[] { @"CONTOSO\jsmith", @"CONTOSO\mjones" }, Members(form).OrderBy(m => m).ToArray());
                Assert.Equal("Users (2)", WinForms.Get<Label>(form, "LabelMembers").Text);
            }
        }

        [Fact]
        public void AnUnknownAccountIsNotFoundAndClearsTheLists()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            using (FormMain form = new FormMain())
            {
                form.Show();
                WinForms.Pump();
                Go(form, @"CONTOSO\jsmith");

                // Looking up jsmith first fills both lists, so the empty lists afterwards show
                // that a failed lookup clears them rather than just leaving them unfilled.
                Go(form, @"CONTOSO\nobody");
                Assert.Equal("Account Not Found.", WinForms.Get<Label>(form, "TextMessage").Text);
                Assert.Empty(Properties(form));
                Assert.Empty(Members(form));
            }
        }
    }
}
