using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Ep2Host;
using Raldatec.EP2.RafCollector.Module.Contracts;
using Raldatec.EP2.RafCollector.Module.DataAccess.Xml;
using Xunit;

// The module and the data access work relative to the process's current directory.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Raldatec.EP2.RafCollector.Module.Tests
{
    public sealed class RafCollectorModuleTests : IDisposable
    {
        private static readonly string BaseDirectory = AppDomain.CurrentDomain.BaseDirectory;
        private readonly string work = Path.Combine(BaseDirectory, "raf-test-work");
        // One ep2 host replacement for all tests: building the model's repository takes a while.
        private static readonly Lazy<Ep2HostServer> SharedHost = new Lazy<Ep2HostServer>(() => new Ep2HostServer(
            Path.Combine(BaseDirectory, "data", "host-data.xml"), Path.Combine(Path.GetTempPath(), "ep2host-rafcollector-" + Guid.NewGuid().ToString("N"))).Start());
        private readonly Ep2HostServer host = SharedHost.Value;

        public RafCollectorModuleTests()
        {
            Directory.SetCurrentDirectory(BaseDirectory);
            if (Directory.Exists(work))
                Directory.Delete(work, true);
            Directory.CreateDirectory(work);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(BaseDirectory);
        }

        /// <summary>
        /// The shared configuration (two acquirers, the second disabled) with the host's port,
        /// today as start date and the given merchant, retry limit and delay for the enabled acquirer.
        /// </summary>
        private void WriteConfiguration(string merchantId = "3000000000001", int maxRetryCount = 3, string keyFormat = "Format1", string retryDelay = "00:01:00")
        {
            var configuration = XDocument.Load(Path.Combine(BaseDirectory, "raf-configuration.xml"));
            foreach (var port in configuration.Descendants("port"))
                port.Value = host.Port.ToString();
            foreach (var startDate in configuration.Descendants("start-date"))
                startDate.Value = DateTime.Today.ToString("yyyy-MM-ddT00:00:00");
            var enabled = configuration.Descendants("acquirer").First(a => (string)a.Attribute("enabled") == "true");
            enabled.Descendants("merchant-id").Single().Value = merchantId;
            enabled.Descendants("max-retry-count").Single().Value = maxRetryCount.ToString();
            enabled.Descendants("retry-delay").Single().Value = retryDelay;
            enabled.Element("public-key").Attribute("format").Value = keyFormat;
            configuration.Save(Path.Combine(work, "raf-configuration.xml"));
        }

        [Fact]
        public void Collect_FetchesTheRafOfTheEnabledMerchantOnly_AndWritesTheHistory()
        {
            WriteConfiguration();
            var progress = 0;
            var module = new RafCollectorModule();
            module.Progress += (s, e) => progress = e.TotalFileCount;

            module.Collect();

            var rafs = Directory.GetFiles(Path.Combine(work, "rafs"));
            Assert.Equal($"RAF_1234_77_3000000000001_{DateTime.Today:yyyyMMdd}.xml", Path.GetFileName(rafs.Single()));
            Assert.Equal("rafrsp", XDocument.Load(rafs.Single()).Root.Elements().First().Name.LocalName);
            Assert.Equal(1, progress);
            var entry = XDocument.Load(Path.Combine(work, "77", "file-history.xml")).Root.Elements().Single();
            Assert.Equal("3000000000001", (string)entry.Attribute("MerchantId"));
            Assert.Equal("Success", (string)entry.Attribute("Result"));
            Assert.False(Directory.Exists(Path.Combine(work, "77", "5678")));
        }

        [Fact]
        public void Collect_ForAMerchantWithoutRaf_RecordsTheEp2Error_UntilTheRetriesRunOut()
        {
            WriteConfiguration(merchantId: "3999999999999", maxRetryCount: 2, retryDelay: "00:00:00");

            new RafCollectorModule().Collect();
            new RafCollectorModule().Collect();

            var plan = XDocument.Load(Path.Combine(work, "77", "1234", "3999999999999", "schedule-plan.xml"));
            var file = plan.Descendants("raf-file").Single();
            Assert.Equal("Completed", (string)file.Element("State"));
            Assert.Equal("RetryExceeded", (string)file.Element("Result"));
            Assert.Equal("2", (string)file.Element("RetryCount"));
            Assert.Equal("true", (string)file.Element("IsEp2Error"));
            Assert.Equal("15", (string)file.Element("Ep2ErrorCode"));
            var entry = XDocument.Load(Path.Combine(work, "77", "file-history.xml")).Root.Elements().Single();
            Assert.Equal("15", (string)entry.Attribute("Ep2ErrorCode"));
            Assert.False(Directory.Exists(Path.Combine(work, "rafs")));
        }

        [Fact]
        public void Collect_LeavesOutAFileThatFailedWithinTheRetryDelay()
        {
            WriteConfiguration(merchantId: "3999999999999", retryDelay: "01:00:00");

            new RafCollectorModule().Collect();
            new RafCollectorModule().Collect();

            var file = XDocument.Load(Path.Combine(work, "77", "1234", "3999999999999", "schedule-plan.xml")).Descendants("raf-file").Single();
            Assert.Equal("Pending", (string)file.Element("State"));
            Assert.Equal("1", (string)file.Element("RetryCount"));
        }

        [Fact]
        public void GetConfigurations_WithAnUnknownKeyFormat_IsAConfigurationError()
        {
            WriteConfiguration(keyFormat: "Format9");
            Directory.SetCurrentDirectory(work);

            var error = Assert.ThrowsAny<Exception>(() => new XmlDataAccess().GetConfigurations());

            Assert.Equal("RafConfigurationException", error.GetType().Name);
            Assert.Contains("Format9", error.Message);
        }

        [Fact]
        public void FileHistory_RollsOverOnlyAbove10Megabytes()
        {
            Directory.SetCurrentDirectory(work);
            var configuration = new RafFileConfiguration { PmsId = "77", AcquirerId = "1234", MerchantId = "3000000000001" };
            var history = Path.Combine(work, "77", "file-history.xml");
            var dataAccess = new XmlDataAccess();
            var rafFile = new RafFile(DateTime.Today);
            rafFile.SetSuccessful();

            WriteHistoryOfSize(history, 2 * 1024 * 1024);
            dataAccess.UpdateFileHistory(configuration, rafFile);
            Assert.True(File.Exists(history));
            Assert.False(File.Exists(history + "_1.xml"));

            WriteHistoryOfSize(history, 11 * 1024 * 1024);
            dataAccess.UpdateFileHistory(configuration, rafFile);
            Assert.False(File.Exists(history));
            Assert.True(File.Exists(Path.Combine(work, "77", "file-history.xml_1.xml")));
        }

        private static void WriteHistoryOfSize(string path, int bytes)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var filler = new string('x', 1000);
            var text = new StringBuilder("<RAFFileHistory>");
            for (var i = 0; text.Length < bytes; i++)
                text.Append($"<FileDownload Key=\"old{i}\" Error=\"{filler}\" />");
            File.WriteAllText(path, text.Append("</RAFFileHistory>").ToString());
        }
    }
}
