/*
 * Manages RAF file records through the injected data access. It adds one file per day after the
 * latest stored PE end date, returns pending files that are due for a retry, and saves updated
 * files, optionally writing history too.
 */
using System;
using System.Configuration;
using System.Linq;

using Raldatec.EP2.RafCollector.Module.Contracts;

using System.Collections.Generic;

namespace Raldatec.EP2.RafCollector.Module
{
    internal class RafManager
    {
        private readonly IRafCollectorDataAccess dataAccess;

        public RafManager(IRafCollectorDataAccess dataAccess)
        {
            if (dataAccess == null) { throw new ArgumentNullException("dataAccess"); }

            this.dataAccess = dataAccess;
        }



        public void SchedulePendingRafFiles(RafFileConfiguration rafFileConfiguration)
        {
            DateTime latestPeEndDate = dataAccess.GetLatestPeEndDate(rafFileConfiguration);

            List<RafFile> fileList = new List<RafFile>();


            // TimeSpan.Parse throws if the setting is missing or malformed, so scheduling cannot
            // proceed without it.
            var timeOffSet = TimeSpan.Parse(ConfigurationManager.AppSettings[Constants.AppSettings.PEENDDATE_OFFSET]);

            var toDate = ((DateTime.Now.Add(timeOffSet)));
            // For example, if the latest date is the 10th at midnight and now plus the offset is
            // the 12th at noon, files are created for the 11th and the 12th. A latest date at or
            // after that limit creates none.
            for (var peEndDate = latestPeEndDate.AddDays(1); peEndDate <= toDate; peEndDate = peEndDate.AddDays(1))
            {
                var newRafFile = new RafFile(peEndDate)
                {
                    AcquirerId = rafFileConfiguration.AcquirerId,
                    MerchantId = rafFileConfiguration.MerchantId
                };
                fileList.Add(newRafFile);
            }

            // Nothing is sent to the data access when no days are due.
            if (fileList.Any())
            {
                dataAccess.AddRafFiles(rafFileConfiguration, fileList);

            }
        }



        public IEnumerable<RafFile> GetPendingRafFiles(RafFileConfiguration rafFileConfiguration)
        {
            IList<RafFile> pendingFiles = dataAccess.GetPendingFiles(rafFileConfiguration);

            // Only files whose last retry is older than now minus RetryDelay qualify; files never
            // retried are always included.
            DateTime referenceDate = DateTime.Now.Subtract(rafFileConfiguration.RetryDelay);

            // Due files are returned with the oldest PE end date first.
            return pendingFiles.Where(x => x.LastRetry == null || x.LastRetry < referenceDate).OrderBy(x => x.PeEndDate);
        }

        public void UpdateRafFile(RafFileConfiguration rafFileConfiguration, RafFile rafFile)
        {
            // A file that has reached the maximum retry count is marked before the save, so the
            // stored record carries that state.
            if (rafFile.RetryCount >= rafFileConfiguration.MaxRetryCount)
            {
                rafFile.SetRetryExceeded();
            }

            dataAccess.UpdateRafFile(rafFileConfiguration, rafFile);

            // History is written only when this setting parses as true. bool.Parse throws on a
            // missing or non-boolean value.
            if (bool.Parse(ConfigurationManager.AppSettings[Constants.AppSettings.ENABLE_FILEHISTORY]))
            {
                dataAccess.UpdateFileHistory(rafFileConfiguration, rafFile);
            }
        }
    }
}
