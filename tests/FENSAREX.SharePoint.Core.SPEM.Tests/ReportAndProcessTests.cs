/*
 * Checks the XML of two farm reports and the checks that Process.SaveFeatureSchedule makes before
 * it stores a report schedule. The report tests use the sample farm that Farm.Reset reloads. The
 * schedule tests start from ValidSchedule, a PDF report sent by e-mail to a known owner, and spoil
 * one value at a time.
 */
using System;
using System.Linq;
using System.Xml;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Data.Schedule;
using FENSAREX.SharePoint.Core.SPEM.Reports;
using Microsoft.SharePoint.Administration;
using Xunit;

namespace FENSAREX.SharePoint.Core.SPEM.Tests
{
    public class ReportAndProcessTests
    {
        public ReportAndProcessTests()
        {
            Farm.Reset();
        }

        [Fact]
        public void FarmOverviewXmlCarriesTheCountsOfTheFarm()
        {
            DatabaseManager databases = new DatabaseManager(false, 5, SPFarm.Local, null);
            FarmEnvOverview overview = new FarmEnvOverview
            {
                DatabaseCount = databases.ContentDatabasesCount,
                ManagedPathCount = databases.ManagedPathCount,
                WebApplicationCount = databases.WebApplicationsCount
            };

            // The test expects a web application count of two and a database count of zero, each
            // held in a child element of the FarmEnvironmentOverview root.
            XmlDocument xml = overview.GetXmlDocument();

            Assert.Equal("2", xml.SelectSingleNode("FarmEnvironmentOverview/WebApplicationCount").InnerText);
            Assert.Equal("0", xml.SelectSingleNode("FarmEnvironmentOverview/DatabaseCount").InnerText);
        }

        [Fact]
        public void WebApplicationsOverviewListsEachWebApplicationOfTheFarm()
        {
            // This report has one child element per web application, each with a Title, and it
            // lists Central Administration as well.
            XmlDocument xml = new FarmWebAppsOverview(5).GetXmlDocument();

            string[] titles = xml.DocumentElement.ChildNodes.Cast<XmlNode>().Select(n => n.SelectSingleNode("Title").InnerText).ToArray();
            Assert.Equal(new[] { "SharePoint Central Administration", "SharePoint - 80" }, titles);
        }

        private static ExtendedFeatureSchedule ValidSchedule()
        {
            // The one-time run lies a year in the past. The theory below still expects the
            // missing-value message, so the required-value checks must come before the run-time
            // check.
            return new ExtendedFeatureSchedule
            {
                Owner = @"CONTOSO\alice",
                ReportFormat = ReportExportFormat.PDF,
                DestinationType = FeatureScheduleDestinationType.Email,
                DestinationAddress = "alice@contoso.local",
                Schedule = new OneTimeSchedule(DateTime.Now.AddYears(-1))
            };
        }

        [Theory]
        [InlineData("address", "Email Address")]
        [InlineData("libraryAddress", "Document Library URL")]
        [InlineData("owner", "Owner")]
        [InlineData("format", "Report Format")]
        [InlineData("destination", "Destination Address Type")]
        public void SavingAScheduleWithoutARequiredValueIsRefused(string missing, string reported)
        {
            ExtendedFeatureSchedule schedule = ValidSchedule();
            if (missing == "address") schedule.DestinationAddress = "";
            // For a document-library destination, a missing address is reported as the library URL
            // rather than the e-mail address.
            if (missing == "libraryAddress") { schedule.DestinationType = FeatureScheduleDestinationType.DocumentLibrary; schedule.DestinationAddress = null; }
            if (missing == "owner") schedule.Owner = "";
            // None counts as unset for both the format and the destination type.
            if (missing == "format") schedule.ReportFormat = ReportExportFormat.None;
            if (missing == "destination") schedule.DestinationType = FeatureScheduleDestinationType.None;

            ArgumentException ex = Assert.Throws<ArgumentException>(() => Process.SaveFeatureSchedule(schedule));

            // The message is expected to end with the name of the missing value after "missing: ".
            Assert.EndsWith("missing: " + reported, ex.Message);
        }

        [Fact]
        public void ANewScheduleWithoutAFutureRunIsRefused()
        {
            // Nothing is missing here, so the only fault left is the past run time.
            ArgumentException ex = Assert.Throws<ArgumentException>(() => Process.SaveFeatureSchedule(ValidSchedule()));

            Assert.StartsWith("The time that you specified for the schedule is in the past", ex.Message);
        }
    }
}
