/*
 * Runs the SPEM web application inside the host process that SpemHostFixture starts. xUnit creates
 * that fixture once for the whole class and passes it to the constructor. The tests check the
 * compile run against the markup files in the host's site folder, request every .aspx page and
 * follow its redirects, and check the error page and the farm web service. They also run the
 * scheduler feature's job against the live host. Site builds paths under the site folder, and
 * Label reads an element's text out of a page's HTML.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Xunit;

namespace FENSAREX.SharePoint.WebApp.SPEM.Host.Tests
{
    /// <summary>
    /// The SPEM application (012) in its host: markup compiled, every page requested, the farm web
    /// service, and the feature scheduler (011) activated from the solution's feature and run. No SQL
    /// Server is here, so pages that need the repository end on the error page.
    /// </summary>
    public class SpemHostTests : IClassFixture<SpemHostFixture>
    {
        /// <summary>
        /// Base of every URL the tests send; page paths are appended to it.
        /// </summary>
        private const string App = "/_layouts/spem/";
        private readonly SpemHostFixture host;

        public SpemHostTests(SpemHostFixture host)
        {
            this.host = host;
        }

        private string Site(params string[] path)
        {
            // For example, Site("App_Data", "farm.xml") gives HostFolder/site/App_Data/farm.xml.
            return Path.Combine(new[] { host.HostFolder, "site" }.Concat(path).ToArray());
        }

        private static string Label(Response response, string id)
        {
            // Matches the first element whose id attribute equals id and captures its text up to
            // the next '<'. It returns null when there is no match, and text holding nested tags
            // is cut at the first tag.
            Match match = Regex.Match(response.Body, "id=\"" + id + "\"[^>]*>([^<]*)<");
            return match.Success ? match.Groups[1].Value : null;
        }

        [Fact]
        public void EveryMarkupFileCompiles()
        {
            // Extensions are lowered before comparing, so Main.Master is counted as a .master
            // file.
            string[] kinds = { ".aspx", ".ascx", ".master", ".asmx", ".asax" };
            int files = Directory.GetFiles(Site(), "*", SearchOption.AllDirectories).Count(f => kinds.Contains(Path.GetExtension(f).ToLowerInvariant()));

            // On failure the message lists just the lines the host marked FAILED.
            Assert.True(host.CompileExitCode == 0, string.Join(Environment.NewLine, host.CompileOutput.Where(l => l.StartsWith("FAILED"))));
            // The host prints one "compiled ~/" line per file, so that count must equal the number
            // of markup files on disk.
            Assert.Equal(files, host.CompileOutput.Count(l => l.StartsWith("compiled ~/")));
            Assert.Contains("compiled ~/Main.Master", host.CompileOutput);
        }

        [Fact]
        public void EveryPageAnswersAndPagesThatNeedTheRepositoryEndOnTheErrorPage()
        {
            foreach (string file in Directory.GetFiles(Site(), "*.aspx", SearchOption.AllDirectories))
            {
                // Turns a file path into its URL: site\sub\Page.aspx becomes
                // /_layouts/spem/sub/Page.aspx.
                string page = App + file.Substring(Site().Length + 1).Replace(Path.DirectorySeparatorChar, '/');
                string url = page;
                Response response = host.Send("GET", url);
                // Follows at most five 302 redirects. An absolute Location is cut down to its path
                // and query, because Send puts the host root in front of it.
                for (int hops = 0; response.Status == 302 && hops < 5; hops++)
                {
                    url = response.Location.StartsWith("http") ? new Uri(response.Location).PathAndQuery : response.Location;
                    response = host.Send("GET", url);
                }

                Assert.True(response.Status == 200, page + " -> " + url + ": " + response.Status + Environment.NewLine + response.Body);
                if (page.EndsWith("/Error.aspx") || page.EndsWith("/UnderConstruction.aspx"))
                {
                    // These two pages must answer for themselves, without any redirect.
                    Assert.Equal(page, url);
                }
                else
                {
                    // The page's own constructor catches the failed repository lookup and redirects.
                    Assert.StartsWith(App + "Error.aspx?ErrorMessage=", url);
                    // The error page must show a non-empty message.
                    Assert.False(string.IsNullOrEmpty(Label(response, "DxLabelErrorMessage")), page);
                }
            }
        }

        [Fact]
        public void ErrorPageShowsItsMessageEncodedOrSaysWhatWentWrong()
        {
            // Markup in the message must come back HTML-encoded, as the next asserts expect.
            Response given = host.Send("GET", App + "Error.aspx?ErrorMessage=" + Uri.EscapeDataString("<b>Disk full</b>"));
            Response none = host.Send("GET", App + "Error.aspx");
            Response stored = host.Send("GET", App + "Error.aspx?ErrorID=7");

            Assert.Equal("SharePoint enterprise manager Error", Label(given, "DxLabelErrorTitle"));
            Assert.Equal("&lt;b&gt;Disk full&lt;/b&gt;", Label(given, "DxLabelErrorMessage"));
            Assert.Equal("An unspecified error occurred.", Label(none, "DxLabelErrorMessage"));
            // A stored error is read from the repository, which is not reachable here.
            Assert.StartsWith("An unexpected error occurred: ", Label(stored, "DxLabelErrorMessage"));
        }

        [Fact]
        public void FarmManagerAnswersGetFarmGuidFromTheFarm()
        {
            // The farm id comes from the same farm.xml the host loads.
            string farmId = XDocument.Load(Site("App_Data", "farm.xml")).Root.Attribute("Id").Value;

            Response response = host.Send("POST", App + "WebServices/FarmManager.asmx/GetFarmGuid");

            Assert.Equal(200, response.Status);
            // The asmx reply is an XML document whose root text is the GUID. Parsing both sides
            // makes the comparison ignore letter case and format.
            Assert.Equal(Guid.Parse(farmId), Guid.Parse(XDocument.Parse(response.Body).Root.Value));
        }

        [Fact]
        public void TheSolutionsFeatureInstallsTheSchedulerJobWhichPostsToFarmManager()
        {
            // Loads the host's farm into this test process, so the feature and its job run here
            // against the same farm data.
            SPFarm.Reload(Site("App_Data", "farm.xml"));
            // The id is read from the packaged feature.xml, so the test follows the solution's
            // feature rather than a constant.
            XElement feature = XDocument.Load(Path.Combine(host.HostFolder, "solution", "FeatureScheduler", "feature.xml")).Root;
            Guid featureId = Guid.Parse(feature.Attribute("Id").Value);

            using (var site = new SPSite(host.Root + "/"))
            {
                site.Features.Add(featureId);
                SPJobDefinition job = site.WebApplication.JobDefinitions.Single(j => j.Name == "SPemFeatureScheduler");

                // ThrowsAny also accepts exception types derived from Exception, unlike Throws.
                Exception error = Assert.ThrowsAny<Exception>(() => job.Execute(Guid.Empty));

                // The call arrives: ExecutePendingSchedules runs and fails on the repository database.
                var web = Assert.IsType<WebException>(error.InnerException);
                // The service answered with 500, so the request did reach the host.
                Assert.Equal(HttpStatusCode.InternalServerError, ((HttpWebResponse)web.Response).StatusCode);
                using (var reader = new StreamReader(web.Response.GetResponseStream()))
                {
                    Assert.Contains("SqlException", reader.ReadToEnd());
                }
                // The host logs each request as "METHOD path -> status".
                Assert.Contains(host.Log, l => l == "POST " + App + "WebServices/FarmManager.asmx/ExecutePendingSchedules -> 500");
            }
        }
    }
}
