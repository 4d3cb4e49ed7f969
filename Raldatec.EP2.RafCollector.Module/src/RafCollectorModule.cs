using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using Raldatec.EP2.Client.GenericClientInterface.MiRec;
using Raldatec.EP2.Client.GenericClientInterface.Types;
using Raldatec.EP2.Client.XmlMessageSender.MiRec;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.RafCollector.Module.Contracts;
using Raldatec.EP2.RafCollector.Module.DataAccess.Xml;
using Raldatec.LogFramework.Client.MessageListener;
using Raldatec.LogFramework.Common.Types;

namespace Raldatec.EP2.RafCollector.Module
{
    /// <summary>
    /// Collects the reconciliation advice files (RAF) of the configured merchants: schedules one
    /// file per day up to now plus the PeEndDateOffset, downloads each due file from its acquirer
    /// and records the outcome through the data access. One run is started with Collect.
    /// </summary>
    public class RafCollectorModule
    {
        private readonly IRafCollectorDataAccess dataAccess;
        private readonly RafManager rafManager;

        public RafCollectorModule()
        {
            dataAccess = new XmlDataAccess();
            rafManager = new RafManager(dataAccess);
        }

        /// <summary>
        /// Raised after each file, with the files done and the files due in this run.
        /// </summary>
        public event EventHandler<CollectorProgressEventArgs> Progress;

        /// <summary>
        /// One run over all configurations.
        /// </summary>
        public void Collect()
        {
            try
            {
                var workingDirectory = ConfigurationManager.AppSettings[Constants.AppSettings.WORKING_DIRECTORY];
                // Relative to the program folder, so a second run does not go one level deeper.
                if (!string.IsNullOrEmpty(workingDirectory))
                {
                    workingDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, workingDirectory);
                    Directory.CreateDirectory(workingDirectory);
                    Directory.SetCurrentDirectory(workingDirectory);
                }

                var due = dataAccess.GetConfigurations()
                    .Select(configuration =>
                    {
                        rafManager.SchedulePendingRafFiles(configuration);
                        return new { configuration, files = rafManager.GetPendingRafFiles(configuration).ToList() };
                    })
                    .ToList();

                var total = due.Sum(d => d.files.Count);
                var completed = 0;
                foreach (var entry in due)
                {
                    foreach (var rafFile in entry.files)
                    {
                        Download(entry.configuration, rafFile);
                        Progress?.Invoke(this, new CollectorProgressEventArgs(++completed, total));
                    }
                }
            }
            catch (Exception ex)
            {
                Log(MessageSeverity.Error, "RAF collection failed: " + ex);
            }
        }

        /// <summary>
        /// Downloads one RAF into the configuration's directory and records the attempt. With
        /// IgnoreErrors a failed file is completed as failed instead of being retried.
        /// </summary>
        private void Download(RafFileConfiguration configuration, RafFile rafFile)
        {
            try
            {
                var sender = new MiRecXmlMessageSender
                {
                    BufferSize = int.Parse(Setting(Constants.AppSettings.BUFFER_SIZE, "16")) * 1024,
                    ConnectionTimeout = TimeSpan.FromMilliseconds(int.Parse(Setting(Constants.AppSettings.CONNECT_TIMEOUT, "20000"))),
                    ReadTimeout = TimeSpan.FromMilliseconds(int.Parse(Setting(Constants.AppSettings.READ_TIMEOUT, "-1")))
                };
                var communicationContext = new CommunicationContext
                {
                    EndPoint = new DnsEndPoint(configuration.Address, configuration.Port),
                    PublicKey = configuration.PublicKey,
                    PublicKeyFormat = configuration.AcquirerPublicKeyFormat,
                    ComponentSecret = configuration.ComponentSecret,
                    Ep2Version = configuration.Ep2Version,
                    SenderIdentifier = configuration.PmsId,
                    SenderIdentifierType = Ep2SenderIdentifierType.MerchantOrSacId
                };

                var conversation = MiRecClient.CreateInstance(communicationContext, sender)
                    .SetPms(new Pms { PmsId = long.Parse(configuration.PmsId) })
                    .ReceiveRaf(long.Parse(configuration.AcquirerId), configuration.MerchantId, rafFile.PeEndDate);

                Directory.CreateDirectory(configuration.Directory);
                var fileName = Path.Combine(configuration.Directory, string.Format(
                    Setting(Constants.AppSettings.FILE_NAME_TEMPLATE, "RAF_{0}_{1}_{2}_{3:yyyyMMdd}.xml"),
                    configuration.AcquirerId, configuration.PmsId, configuration.MerchantId, rafFile.PeEndDate));
                var fileMode = (FileMode)Enum.Parse(typeof(FileMode), Setting(Constants.AppSettings.FILE_MODE, "Create"));
                using (var stream = new FileStream(fileName, fileMode, FileAccess.Write))
                {
                    conversation.ResponseXml.Save(stream);
                }

                rafFile.SetSuccessful();
                Log(MessageSeverity.Information, $"RAF of merchant '{configuration.MerchantId}' for {rafFile.PeEndDate:yyyy-MM-dd} saved to {fileName} ({conversation.BatchDataReconciliationDetails.Count} transactions).");
            }
            catch (Exception ex)
            {
                var ep2ErrorCode = (ex as Common.Types.Ep2ErrorException)?.ErrorCode
                                   ?? (ex as Client.GenericClientInterface.Exceptions.Ep2ErrorException)?.Conversation.ErrorNotification?.ErrorCode;
                rafFile.SetFailed(ex.Message, ep2ErrorCode);

                var severity = ep2ErrorCode == (ErrorCode)106 && bool.Parse(Setting(Constants.AppSettings.DOWNGRADE_EP2_106_ERRORS, "false"))
                    ? MessageSeverity.Warning
                    : MessageSeverity.Error;
                Log(severity, $"RAF of merchant '{configuration.MerchantId}' for {rafFile.PeEndDate:yyyy-MM-dd} failed (attempt {rafFile.RetryCount}): {ex.Message}");

                if (bool.Parse(Setting(Constants.AppSettings.IGNORE_ERRORS, "false")))
                {
                    rafFile.State = RafState.Completed;
                    rafFile.Result = RafResult.Failed;
                }
            }

            rafManager.UpdateRafFile(configuration, rafFile);
        }

        private static string Setting(string name, string defaultValue)
        {
            return ConfigurationManager.AppSettings[name] ?? defaultValue;
        }

        private static void Log(MessageSeverity severity, string text)
        {
            var logSeverity = severity == MessageSeverity.Error ? LogSeverity.Error
                : severity == MessageSeverity.Warning ? LogSeverity.Warning
                : severity == MessageSeverity.Information ? LogSeverity.Information
                : LogSeverity.Debug;
            Trace.Write(new LogMessage(Constants.EVENTID, text, logSeverity));
        }
    }
}
