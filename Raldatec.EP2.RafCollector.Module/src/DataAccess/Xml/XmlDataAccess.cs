/*
 * Implements IRafCollectorDataAccess on XML files. GetConfigurations flattens one central file
 * into a configuration per enabled acquirer and merchant. Each configuration then owns a
 * schedule-plan file under PmsId/AcquirerId/MerchantId and shares a history file under PmsId. Plan
 * operations load the whole plan, change it in memory and, when writing, save it whole again.
 * Apart from the mapper, no state is kept between calls. Paths are relative to the current
 * directory, and file names come from app settings.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using AutoMapper;
using Trace = System.Diagnostics.Trace;
using Raldatec.EP2.RafCollector.Module.Contracts;
using Raldatec.EP2.RafCollector.Module.DataAccess.Xml.Configuration;
using Raldatec.EP2.RafCollector.Module.DataAccess.Xml.Exceptions;
using Raldatec.LogFramework.Client.MessageListener;
using Raldatec.LogFramework.Common.Types;

namespace Raldatec.EP2.RafCollector.Module.DataAccess.Xml
{
    /// <summary>
    /// Data access for a configuration driven by xml files.
    /// </summary>
    public class XmlDataAccess : IRafCollectorDataAccess
    {
        /// <summary>
        /// Built once per instance from AutomapperProfile. It converts between RafFile and
        /// RafFileEntry for reads, adds and in-place updates.
        /// </summary>
        private readonly IMapper mapper;

        public XmlDataAccess()
        {
            var config = new MapperConfiguration(cfg =>
            {
                cfg.AddProfile<AutomapperProfile>();
            });

            mapper = config.CreateMapper();
        }

        /// <summary>
        /// Get the <see cref="RafFileConfiguration"/> for all <see cref="Acquirer"/> of all <see cref="PmsConfiguration"/>.
        /// </summary>
        /// <returns>All configurations</returns>
        public IList<RafFileConfiguration> GetConfigurations()
        {
            var configurations = new List<RafFileConfiguration>();
            // This is read on every call. A missing setting gives null, which the StreamReader
            // constructor rejects, and the catch below wraps that.
            var configurationPath = ConfigurationManager.AppSettings[Constants.AppSettings.RAF_CONFIGURATION_PATH];
            try
            {

                var xmlSerializer = new XmlSerializer(typeof(RafConfiguration));
                Trace.Write(new LogMessage(Constants.EVENTID, $"Reading RAFConfiguration from {configurationPath}.", LogSeverity.Information));
                using (var sr = new StreamReader(configurationPath))
                {
                    var rafConfiguration = (RafConfiguration)xmlSerializer.Deserialize(sr);

                    // The nested loops flatten pms, acquirer and merchant. For example, one pms
                    // with two enabled acquirers of three merchants each yields six
                    // configurations.
                    foreach (var pms in rafConfiguration.PmsConfigurations)
                    {
                        foreach (var acquirer in pms.Acquirers)
                        {
                            foreach (var merchantId in acquirer.MerchantIds)
                            {
                                // Checked per merchant, so a disabled acquirer with three
                                // merchants logs its ignore message three times and adds nothing.
                                if (acquirer.Enabled)
                                {
                                    // Stays at the enum default when the format attribute is null
                                    // or empty. Only a non-empty value that Enum.TryParse cannot
                                    // match aborts the load.
                                    var acquirerPublicKeyFormat = default(Common.Types.PublicKeyFormat);
                                    if (!string.IsNullOrEmpty(acquirer.PublicKey.Format) && 
                                        !Enum.TryParse(acquirer.PublicKey.Format, out acquirerPublicKeyFormat))
                                    {
                                        throw new RafConfigurationException("Unable to read the public key format from Raf configuration: '" + acquirer.PublicKey.Format + "'");
                                    }

                                    // All merchants of one acquirer get the same key, secret,
                                    // endpoint and scheduling values; only MerchantId differs.
                                    // RetryDelay is stored as its absolute value, so -00:05:00
                                    // becomes five minutes.
                                    configurations.Add(new RafFileConfiguration
                                    {
                                        MerchantId = merchantId,
                                        AcquirerId = acquirer.AcquirerId,
                                        PmsId = pms.PmsId,
                                        Directory = pms.Directory,
                                        PublicKey = acquirer.PublicKey.KeyData,
                                        AcquirerPublicKeyFormat = acquirerPublicKeyFormat,
                                        ComponentSecret = acquirer.ComponentSecret,
                                        Ep2Version = acquirer.Ep2Version,
                                        Address = acquirer.IpAddress,
                                        Port = acquirer.Port,
                                        MaxRetryCount = acquirer.SchedulingConfiguration.MaxRetryCount,
                                        RetryDelay = acquirer.SchedulingConfiguration.RetryDelay.Duration(),
                                        StartDate = acquirer.SchedulingConfiguration.StartDate
                                    });
                                    Trace.Write(new LogMessage(Constants.EVENTID, $"Added RAF File Configuration for Acquirer '{acquirer.AcquirerId}' and Merchant '{merchantId}'.", LogSeverity.Information));
                                }
                                else
                                {
                                    Trace.Write(new LogMessage(Constants.EVENTID, $"Ignoring Acquirer '{acquirer.AcquirerId}' (Disabled).", LogSeverity.Information));
                                }
                            }
                        }
                    }
                }
                return configurations;
            }
            catch (Exception ex)
            {
                // Any failure, including a null collection or PublicKey from a missing element,
                // reaches the caller as RafConfigurationException with the original as inner
                // exception. No partial list is returned.
                throw new RafConfigurationException($"Exception occured on deserialization of XML-Configuration: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Returns only entries still in Pending state, and an empty list when no plan file exists
        /// yet. Any failure is wrapped in an ApplicationException naming the merchant and acquirer.
        /// </summary>
        public IList<RafFile> GetPendingFiles(RafFileConfiguration configuration)
        {
            try
            {
                var schedulePlan = DeserializeSchedulePlan(configuration);

                var pending = schedulePlan.RafFiles.Where(x => x.State == RafState.Pending);
                return mapper.Map<IList<RafFile>>(pending);
            }
            catch (Exception ex)
            {
                throw new ApplicationException($"GetPendingFiles failed for Merchant '{configuration.MerchantId}' and Acquirer '{configuration.AcquirerId}'.", ex);
            }
        }

        /// <summary>
        /// Builds PmsId/AcquirerId/MerchantId/&lt;SchedulePlanName&gt;. For example, P1, A1, M1 and
        /// the setting plan.xml give P1/A1/M1/plan.xml.
        /// </summary>
        private FileInfo GetScheduleFilePath(RafFileConfiguration configuration)
        {
            var path = Path.Combine(configuration.PmsId, configuration.AcquirerId, configuration.MerchantId);
            var filename = ConfigurationManager.AppSettings[Constants.AppSettings.SCHEDULEPLAN_NAME];
            return new FileInfo(Path.Combine(path, filename));
        }

        /// <summary>
        /// Creates the directory even on reads. If no plan file exists, it returns a new plan with
        /// an empty RafFiles list that callers can add to directly.
        /// </summary>
        private RafSchedulePlan DeserializeSchedulePlan(RafFileConfiguration configuration)
        {
            RafSchedulePlan schedulePlan = null;
            var scheduleFile = GetScheduleFilePath(configuration);

            if (!scheduleFile.Directory.Exists)
            {
                scheduleFile.Directory.Create();
                Trace.Write(new LogMessage(Constants.EVENTID, $"Directory created: {scheduleFile.Directory}"));
            }

            // A file whose root is not schedule-plan fails in Deserialize. GetPendingFiles wraps
            // that error, while the add, update and latest-date methods let it propagate.
            var xmlSerializer = new XmlSerializer(typeof(RafSchedulePlan));
            if (scheduleFile.Exists)
            {
                using (var sr = new StreamReader(scheduleFile.FullName))
                {
                    schedulePlan = (RafSchedulePlan) xmlSerializer.Deserialize(sr);
                }
            }
            else
            {
                schedulePlan = new RafSchedulePlan {RafFiles = new List<RafFileEntry>()};
            }

            return schedulePlan;
        }

        /// <summary>
        /// Overwrites the plan file with the given plan. Callers load the plan first, so the
        /// rewrite keeps every entry they did not touch.
        /// </summary>
        private void SerializeSchedulePlan(RafSchedulePlan plan, RafFileConfiguration configuration)
        {
            var scheduleFile = GetScheduleFilePath(configuration);

            if (!scheduleFile.Directory.Exists)
            {
                scheduleFile.Directory.Create();
                Trace.Write(new LogMessage(Constants.EVENTID, $"Directory created: {scheduleFile.Directory}"));
            }

            var xmlSerializer = new XmlSerializer(typeof(RafSchedulePlan));
            using (TextWriter textWriter = new StreamWriter(scheduleFile.FullName))
            {
                xmlSerializer.Serialize(textWriter, plan);
            }
        }

        /// <summary>
        /// History xml file.
        /// </summary>
        private FileInfo GetFileHistoryPath(RafFileConfiguration configuration)
        {
            // One history file is shared by every acquirer and merchant of a PMS, directly under
            // the PmsId folder.
            var filename = ConfigurationManager.AppSettings[Constants.AppSettings.FILEHISTORY_NAME];
            return new FileInfo(Path.Combine(configuration.PmsId, filename));
        }


        /// <summary>
        /// Starts a new document with an empty RAFFileHistory root when no file exists yet.
        /// </summary>
        private XDocument DeserializeFileHistory(RafFileConfiguration configuration)
        {
            XDocument result = null;
            var historyFile = GetFileHistoryPath(configuration);

            if (!historyFile.Directory.Exists)
            {
                historyFile.Directory.Create();
                Trace.Write(new LogMessage(Constants.EVENTID, $"Directory created: {historyFile.Directory}"));
            }

            if (historyFile.Exists)
            {
                result = XDocument.Load(historyFile.FullName);
            }
            else
            {
                result = new XDocument(new XDeclaration("1.0", "UTF-8", "yes"), new XElement("RAFFileHistory"));
            }

            return result;
        }

        /// <summary>
        /// Writes the whole history indented in UTF-8, then renames it once it passes 10 MB. The
        /// next load then finds no file and starts a new one.
        /// </summary>
        private void SerializeFileHistory(XDocument fileHistory, RafFileConfiguration configuration)
        {
            var historyFile = GetFileHistoryPath(configuration);

            if (!historyFile.Directory.Exists)
            {
                historyFile.Directory.Create();
                Trace.Write(new LogMessage(Constants.EVENTID, $"Directory created: {historyFile.Directory}"));
            }

            var xmlWriterSettings = new XmlWriterSettings
            {
                Indent = true,
                Encoding = Encoding.UTF8
            };
            using (var xmlWriter = XmlWriter.Create(historyFile.FullName, xmlWriterSettings))
            {
                fileHistory.Save(xmlWriter);
            }

            //Check filesize
            if (historyFile.Length > (10*1024*1024))
            {
                // The limit is 10,485,760 bytes. Name already includes the extension, so
                // history.xml moves to history.xml_1.xml, or to history.xml_2.xml if _1 exists.
                var backupIndex = 0;
                string fileName;
                do
                {
                    ++backupIndex;
                    fileName = Path.Combine(historyFile.Directory.FullName, $"{historyFile.Name}_{backupIndex}{historyFile.Extension}");
                } while (File.Exists(fileName));
                Trace.Write(new LogMessage(Constants.EVENTID, $"File history exceeds maximum size of 10MB. Rollover file to {fileName}."));
                historyFile.MoveTo(fileName);
            }
        }

        /// <summary>
        /// Get the latest peEndDate from all <see cref="RafFile"/> for an <see cref="RafFileConfiguration"/>, defaults to <see cref="RafFileConfiguration.StartDate"/> minus one day if there are no files yet.
        /// </summary>
        public DateTime GetLatestPeEndDate(RafFileConfiguration configuration)
        {
            var schedulePlan = DeserializeSchedulePlan(configuration);
            // Returns the greatest PeEndDate over entries in any state. Only an empty plan falls
            // back to StartDate minus one day.
            return schedulePlan.RafFiles.Select(x => x.PeEndDate).DefaultIfEmpty(configuration.StartDate.AddDays(-1)).Max();
        }

        /// <summary>
        /// Add an <see cref="RafFile"/> for an <see cref="RafFileConfiguration"/>.
        /// </summary>
        public void AddRafFile(RafFileConfiguration configuration, RafFile rafFile)
        {
            var file = mapper.Map<RafFileEntry>(rafFile);
            var schedulePlan = DeserializeSchedulePlan(configuration);
            // No check for an existing entry with the same PeEndDate is made here, yet
            // UpdateRafFile later needs exactly one.
            schedulePlan.RafFiles.Add(file);
            SerializeSchedulePlan(schedulePlan, configuration);
        }

        /// <summary>
        /// Add multiple <see cref="RafFile"/>s for an <see cref="RafFileConfiguration"/>.
        /// </summary>
        public void AddRafFiles(RafFileConfiguration configuration, IEnumerable<RafFile> rafFiles)
        {
            // All entries are appended in a single rewrite of the plan file.
            var files = mapper.Map<List<RafFileEntry>>(rafFiles);
            var schedulePlan = DeserializeSchedulePlan(configuration);
            schedulePlan.RafFiles.AddRange(files);
            SerializeSchedulePlan(schedulePlan, configuration);
        }

        /// <summary>
        /// Copies the RafFile's values onto the stored entry object itself, so the change is in the
        /// list that gets written back.
        /// </summary>
        public void UpdateRafFile(RafFileConfiguration configuration, RafFile rafFile)
        {
            var schedulePlan = DeserializeSchedulePlan(configuration);
            // Single throws InvalidOperationException when none or several entries share this
            // PeEndDate, and nothing is written then.
            var file = schedulePlan.RafFiles.Single(x => x.PeEndDate == rafFile.PeEndDate);
            mapper.Map(rafFile, file);
            SerializeSchedulePlan(schedulePlan, configuration);
        }

        /// <summary>
        /// Keeps one FileDownload element per PMS, acquirer, merchant and period end date. Any
        /// failure is logged as Critical and never reaches the caller.
        /// </summary>
        public void UpdateFileHistory(RafFileConfiguration configuration, RafFile rafFile)
        {
            try
            {
                // For example, P1, A1 and M1 give P1_A1_M1_ followed by the eight yyyyMMdd digits
                // of PeEndDate.
                var key = $"{configuration.PmsId}_{configuration.AcquirerId}_{configuration.MerchantId}_{rafFile.PeEndDate:yyyyMMdd}";

                var fileHistory = DeserializeFileHistory(configuration);
                // Removing first keeps one element per key. A root child without a Key attribute
                // makes Value throw, and the update is then only logged.
                fileHistory.Root.Elements().Where(c => c.Attribute("Key").Value == key).Remove();

                // Null Result and Ep2ErrorCode become empty strings. Result is written by name,
                // Ep2ErrorCode as a number, and EventTime as local time.
                fileHistory.Root.Add(
                    new XElement("FileDownload",
                        new XAttribute("Key", key),
                        new XAttribute("PmsId", configuration.PmsId),
                        new XAttribute("AcquirerId", configuration.AcquirerId),
                        new XAttribute("MerchantId", configuration.MerchantId),
                        new XAttribute("PeEndDate", rafFile.PeEndDate.ToString("yyyyMMdd")),
                        new XAttribute("State", rafFile.State),
                        new XAttribute("Result", rafFile.Result.HasValue ? rafFile.Result.Value.ToString("g") : string.Empty),
                        new XAttribute("Error", rafFile.LastError.EmptyIfNull()),
                        new XAttribute("Ep2ErrorCode", rafFile.Ep2ErrorCode.HasValue ? rafFile.Ep2ErrorCode.Value.ToString("d") : string.Empty),
                        new XAttribute("RetryCount", rafFile.RetryCount),
                        new XAttribute("EventTime", DateTime.Now))
                );

                SerializeFileHistory(fileHistory, configuration);
            }
            catch (Exception e)
            {
                Trace.Write(new LogMessage(Constants.EVENTID, e.ToString(), LogSeverity.Critical));
            }
        }
    }
}
