/*
 * Tests for the EFT connection class against the local EFT servers. Each back end is put through
 * login, merchant structure, a financial data download with its sequence range, back-end detection
 * from the saved file, and logout. Further tests cover merging downloaded files, detecting the
 * back end of hand-written files, wrong passwords and rejected requests. Every test body runs
 * through the fixture's Run, so it executes in the servers' application domain. Anything a body
 * needs from outside reaches it only through Args, and files are written under Folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Raldatec.EFTConnect.Tests
{
    /// <summary>
    /// Joining the shared collection gives every test here the same fixture instance, so the
    /// servers and their domain are set up once. xUnit also does not run tests of one collection in
    /// parallel with each other.
    /// </summary>
    [Collection("EftServers")]
    public class ConnectEftTests
    {
        /// <summary>
        /// Namespace of the message and rafrsp elements in the financial data of the third back
        /// end.
        /// </summary>
        private static readonly XNamespace Ep2 = "http://www.eftpos2000.ch";
        /// <summary>
        /// The fixture shared by the collection; tests use it only to call Run.
        /// </summary>
        private readonly EftServersFixture servers;

        public ConnectEftTests(EftServersFixture servers)
        {
            this.servers = servers;
        }

        /// <summary>
        /// Writes a downloaded document to a file so it can be passed to file-based methods such as
        /// GetEndpointPMS and ConsolidateFinancialFiles. The random GUID keeps repeated saves with
        /// the same name from overwriting each other. It reads Folder, so it only works inside a
        /// Run body.
        /// </summary>
        private static string Save(XDocument document, string name)
        {
            string file = Path.Combine(EftServersFixture.Folder, name + "-" + Guid.NewGuid().ToString("N") + ".xml");
            document.Save(file);
            return file;
        }

        [Fact]
        public void SixApi_LoginStructureFinancialDataAfterSequenceLogout()
        {
            // The lambda captures nothing from the test method, so it can be run by DoCallBack in
            // the other domain.
            servers.Run(() =>
            {
                // The fourth argument becomes the mandant and is also the root merchant used in
                // the GetFinancialData call below.
                var eft = EftServersFixture.Connect(EndpointPMS.TopasPMSAPI, "fibu-client", "s3cret-api", "4711");

                Assert.Equal(LoginResult.Success, eft.Login());

                var structure = eft.GetMerchantStructure();
                Assert.Equal("export-structure", structure.Root.Name);
                // The root element and its version attribute are checked before the branches, so a
                // structure in another format fails early.
                Assert.Equal("2", (string)structure.Root.Attribute("version"));
                Assert.Equal(new[] { "471101", "471102" }, structure.Root.Element("cpcentral").Elements("cpbranch").Select(b => (string)b.Attribute("BranchId")));

                // The sequence argument counts as already received: asking after 101 for up to 5
                // returns 102 as start and 103 as end. The server has only two new records, so the
                // range stops short of 5.
                var data = eft.GetFinancialData("4711", 101, 5, out long start, out long end);
                Assert.Equal(102, start);
                Assert.Equal(103, end);
                var batch = data.Root.Element("reimbursement").Element("settlement").Element("batch");
                Assert.Equal("5500", (string)batch.Attribute("BatchGrossAmount"));
                Assert.Equal("04.03.2024 22:00:00", (string)batch.Attribute("BatchTime"));
                Assert.Equal("", (string)batch.Attribute("ExternTerminalId")); // terminal X30010174 is excluded
                // A settlement without adjustments still carries FinAdjAmount, with the value "0".
                Assert.Equal("0", (string)data.Root.Element("reimbursement").Element("settlement").Attribute("FinAdjAmount"));
                // The saved file must be recognised as coming from this back end, which separates
                // it from the plain format tested further down.
                Assert.Equal(EndpointPMS.TopasPMSAPI, Utils.GetEndpointPMS(Save(data, "six")));

                eft.Logout();
                Assert.Equal(LoginRequiredResult.Yes, eft.LoginRequired);
                // Once logged out, any call that needs the session fails with this exact message
                // instead of logging in again by itself.
                Assert.Equal("Login required", Assert.Throws<Exception>(() => eft.GetMerchantStructure()).Message);
            });
        }

        [Fact]
        public void Ccv_LoginStructureFinancialDataAfterSequenceLogout()
        {
            servers.Run(() =>
            {
                var eft = EftServersFixture.Connect(EndpointPMS.CcvPMS, "ccvuser", "ccv-pass", "CCV00001");

                Assert.Equal(LoginResult.Success, eft.Login());

                var structure = eft.GetMerchantStructure();
                // Each merchant ID in this back end's structure begins with the root merchant
                // given as mandant.
                Assert.Equal(new[] { "CCV00001000001", "CCV00001000002" }, structure.Root.Elements("cfgdatantf").Select(m => (string)m.Element("MctID")));

                var data = eft.GetFinancialData("CCV00001", 500, 2, out long start, out long end);
                // Asking after 500 for 2 yields 501 to 502, so here the count argument caps the
                // range.
                Assert.Equal(501, start);
                Assert.Equal(502, end);
                // One rafrsp element is expected per sequence number in the range, two for 501 to
                // 502.
                Assert.Equal(2, data.Root.Elements("rafrsp").Count());
                Assert.Equal(EndpointPMS.CcvPMS, Utils.GetEndpointPMS(Save(data, "ccv")));

                eft.Logout();
            });
        }

        [Fact]
        public void Aduno_LoginStructureFinancialDataAfterSequenceLogout()
        {
            servers.Run(() =>
            {
                var eft = EftServersFixture.Connect(EndpointPMS.AdunoPMS, "adunouser", "aduno-pass", "ADUNO001");

                Assert.Equal(LoginResult.Success, eft.Login());

                var structure = eft.GetMerchantStructure();
                // These merchant elements sit in the back end's own namespace, so a lookup by
                // local name alone would find none.
                Assert.Equal(2, structure.Root.Elements(XName.Get("Merchant", "http://www.aduno.ch")).Count());

                var data = eft.GetFinancialData("ADUNO001", 1000, 10, out long start, out long end);
                Assert.Equal(1001, start);
                // Asking after 1000 for 10 returns only 1001 to 1003, because the server holds
                // three records.
                Assert.Equal(1003, end);
                // The three records from 1001 to 1003 appear as rafrsp elements inside message
                // elements, one per record.
                Assert.Equal(3, data.Root.Elements(Ep2 + "message").Elements(Ep2 + "rafrsp").Count());
                Assert.Equal(EndpointPMS.AdunoPMS, Utils.GetEndpointPMS(Save(data, "aduno")));

                eft.Logout();
            });
        }

        [Fact]
        public void ConsolidateFinancialFiles_MergesTwoDownloadedFiles()
        {
            servers.Run(() =>
            {
                var eft = EftServersFixture.Connect(EndpointPMS.TopasPMSAPI, "fibu-client", "s3cret-api", "4711");
                Assert.Equal(LoginResult.Success, eft.Login());
                // The first download asks after 100 for only one record and keeps its end, 101.
                string first = Save(eft.GetFinancialData("4711", 100, 1, out _, out long end), "first");
                // Passing 101 as the start makes the second download continue with 102 and 103, so
                // the two files join without a gap.
                string second = Save(eft.GetFinancialData("4711", end, 10, out _, out _), "second");

                Assert.Equal("ConsolidateFinancialFiles requires more than one file",
                    Assert.Throws<Exception>(() => eft.ConsolidateFinancialFiles(new[] { first }, true)).Message);
                // A refused merge must leave its input files on disk.
                Assert.True(File.Exists(first));

                var merged = eft.ConsolidateFinancialFiles(new[] { first, second }, true);

                // The merged root spans both inputs: 101 from the first file and 103 from the
                // second.
                Assert.Equal("101", merged.DocumentElement.GetAttribute("FirstExportSeq"));
                Assert.Equal("103", merged.DocumentElement.GetAttribute("LastExportSeq"));
                // The reimbursements of both files appear in sequence order, with none lost or
                // duplicated.
                Assert.Equal(new[] { "101", "102", "103" },
                    merged.SelectNodes("export-data/reimbursement/@ReimbursementExportSeq").Cast<System.Xml.XmlNode>().Select(n => n.Value));
                // With the flag set, a successful merge removes both input files.
                Assert.False(File.Exists(first) || File.Exists(second));
            });
        }

        [Fact]
        public void GetEndpointPMS_FileWithoutMarkerOrWithUnknownNamespace()
        {
            servers.Run(() =>
            {
                string plain = Path.Combine(EftServersFixture.Folder, "plain.xml");
                // A file with this root and no back-end marker counts as the plain format, not as
                // the API download saved in the first test.
                File.WriteAllText(plain, "<export-data><reimbursement/></export-data>");
                string unknown = Path.Combine(EftServersFixture.Folder, "unknown.xml");
                // A root in a namespace the detection does not know gives None rather than an
                // exception.
                File.WriteAllText(unknown, "<x:FinancialData xmlns:x='http://example.org/other'/>");

                Assert.Equal(EndpointPMS.TopasPMS, Utils.GetEndpointPMS(plain));
                Assert.Equal(EndpointPMS.None, Utils.GetEndpointPMS(unknown));
            });
        }

        [Theory]
        [InlineData(EndpointPMS.TopasPMSAPI, "fibu-client")]
        [InlineData(EndpointPMS.CcvPMS, "ccvuser")]
        [InlineData(EndpointPMS.AdunoPMS, "adunouser")]
        public void WrongPassword_LoginFails(EndpointPMS endpoint, string user)
        {
            servers.Run(() =>
            {
                // The body runs in the servers' domain: the arguments come from Args.
                var pms = (EndpointPMS)EftServersFixture.Args[0];
                var log = new List<string>();
                // The empty mandant shows that login does not depend on a root merchant.
                var eft = EftServersFixture.Connect(pms, (string)EftServersFixture.Args[1], "wrong", "", log);

                Assert.Equal(LoginResult.Failed, eft.Login());
                // Only this back end is expected to log the HTTP 401 status of a failed login; the
                // other back ends are checked just for the Failed result.
                if (pms == EndpointPMS.TopasPMSAPI)
                    Assert.Contains(log, l => l.Contains("Login Failed: ") && l.Contains("401"));
            }, endpoint, user);
        }

        [Fact]
        public void Aduno_RootMerchantOfAnotherUser_GivesOwnMessage()
        {
            servers.Run(() =>
            {
                // The credentials are valid but the root merchant is not one of this user's, so
                // login succeeds and the merchant structure request is refused.
                var eft = EftServersFixture.Connect(EndpointPMS.AdunoPMS, "adunouser", "aduno-pass", "OTHER001");
                Assert.Equal(LoginResult.Success, eft.Login());

                var ex = Assert.Throws<Exception>(() => eft.GetMerchantStructure());

                // The message names the merchant ID that was refused.
                Assert.Equal("Invalid Root Merchant ID 'OTHER001' for current user.", ex.Message);
            });
        }

        [Fact]
        public void Ccv_FinancialData_RejectsSeveralRootMerchantsAndSequenceGap()
        {
            servers.Run(() =>
            {
                var eft = EftServersFixture.Connect(EndpointPMS.CcvPMS, "ccvuser", "ccv-pass", "CCV00001");
                Assert.Equal(LoginResult.Success, eft.Login());

                // An empty root merchant ID makes the request cover every root merchant of the
                // user, which this back end refuses.
                var several = Assert.Throws<ApplicationException>(() => eft.GetFinancialData("", 502, 10, out _, out _));
                Assert.StartsWith("Multiple root merchant IDs are not allowed", several.Message);

                var gap = Assert.Throws<ApplicationException>(() => eft.GetFinancialData("CCV00001", 498, 10, out _, out _));
                // Asking after 498 requests 499, but the server's first record is 501. The gap is
                // reported with both numbers instead of the data being returned.
                Assert.StartsWith("The received start sequence number is not equal to the requested. Requested: 499; Received: 501", gap.Message);
            });
        }
    }
}
