/*
 * SOAP web methods that run scheduled report features in the background and list them.
 * ExecutePendingSchedules and RunScheduleById queue ExecuteJobWorker on the thread pool with a
 * schedule ID. The worker marks the schedule Running and requests the report page over HTTP. It
 * then delivers the returned file to a document library and/or by email, or emails a notification
 * when the page sends no file. Each outcome goes to the schedule history and the schedule returns
 * to Idle. Init must run first, because workers read the ApplicationManager it stores on the
 * instance.
 */
using System;
using System.Web.Services;
using System.Collections.Generic;
using Microsoft.SharePoint;
using System.Net;
using System.Threading;
using System.IO;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Data.Schedule;
using Microsoft.SharePoint.Administration;
using System.Net.Mail;
using DevExpress.XtraReports.UI;
using System.Web;
using System.Net.Mime;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    [WebService(Namespace = "http://www.vendor.example/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class FarmManager : WebService
    {
        /// <summary>
        /// Login of the caller of the current web method, set by Init. LogException uses it to find
        /// the user for the error log, so failures are filed under the caller rather than the
        /// schedule owner.
        /// </summary>
        private string CurrentUserLogin
        {
            get;
            set;
        }

        /// <summary>
        /// Set by Init only when the login is non-empty, otherwise it stays null on a fresh
        /// instance. Worker threads still read it after the web method has returned, because the
        /// queued delegate keeps this instance alive.
        /// </summary>
        private ApplicationManager CurrentApplicationManager
        {
            get;
            set;
        }

        /// <summary>
        /// Must be called at the start of each web method that relies on the caller's identity or
        /// on CurrentApplicationManager.
        /// </summary>
        private void Init()
        {
            CurrentUserLogin = User.Identity.Name;
            if (!string.IsNullOrEmpty(CurrentUserLogin))
            {
                CurrentApplicationManager = new ApplicationManager(CurrentUserLogin, Context);
            }
        }

        [WebMethod(Description = "Returns the unique identifier for the local SharePoint farm.")]
        public Guid GetFarmGuid()
        {
            // With an empty login no manager exists, so the empty GUID is returned instead of
            // throwing.
            Init();

            if (CurrentApplicationManager == null) { return new Guid(); }
            return CurrentApplicationManager.FarmGuid;
        }

        [WebMethod(Description = "Determines the scheduled features that should be run now and submits them for processing.")]
        public void ExecutePendingSchedules()
        {
            // Init runs before any work is queued, so the workers find CurrentApplicationManager
            // already set.
            Init();

            // Iterate through the list of pending scheduled features submit each to run asynchronously

            foreach (int scheduleId in Process.GetPendingSchedules())
            {
                ExecuteJobState state = new ExecuteJobState(scheduleId);
                // Each pending schedule gets its own thread-pool thread, so schedules run
                // concurrently. This method returns without waiting for them, and failures appear
                // only in the logs and the history.
                ThreadPool.QueueUserWorkItem(new WaitCallback(ExecuteJobWorker), state);
            }
        }

        /// <summary>
        /// Runs one schedule from start to finish on a thread-pool thread and is not exposed as a
        /// web method. If Init created no manager, reading the timeout throws and the run goes down
        /// the failure path.
        /// </summary>
        public void ExecuteJobWorker(object state)
        {
            ExecuteJobState execState = (ExecuteJobState)state;
            ExtendedFeatureSchedule extendedFeatureSchedule = Process.GetFeatureSchedule(execState.ScheduleId);
            // The schedule may have been removed between queuing and running; in that case nothing
            // is logged or saved.
            if (extendedFeatureSchedule == null) { return; }
            ScheduleBase schedule = extendedFeatureSchedule.Schedule;
            string scheduleMessage;

            #region Log scheduled feature event

            // Builds one description line that is reused in every log entry for this run. If
            // formatting fails, it falls back to the schedule ID alone so the run still goes
            // ahead.
            try
            {
                string scheduleName = schedule.Name;
                string scheduleDescription = schedule.Description;
                scheduleMessage = string.Format("ID={0}; Owner='{1}'; FeatureTitle='{2}'; ScheduleName='{3}'; ScheduleDescription='{4}'; DestinationAddress='{5}'",
                    extendedFeatureSchedule.FeatureScheduleId,
                    extendedFeatureSchedule.Owner ?? "<Unknown>",
                    extendedFeatureSchedule.FeatureTitle ?? "<Unknown>",
                    scheduleName ?? "<Unknown>",
                    scheduleDescription ?? "<Unknown>",
                    extendedFeatureSchedule.DestinationAddress ?? "<Unknown>");
            }
            catch (Exception)
            {
                // something's wrong with the schedule, which is a serious problem
                scheduleMessage = string.Format("Error formatting description for schedule {0}", schedule.ScheduleId);
            }
            Logger.Instance.Info(string.Format("Running schedule: {0}", scheduleMessage));

            #endregion

            // Status is marked Running and saved before the HTTP request so others can see the run
            // in progress. Both the success and failure paths later reset it to Idle.
            schedule.LastRun = DateTime.UtcNow;
            extendedFeatureSchedule.Status = FeatureScheduleStatus.Running;
            Process.SaveFeatureSchedule(extendedFeatureSchedule);
            ExtendedScheduleHistory sch = new ExtendedScheduleHistory();
            sch.ScheduleId = schedule.ScheduleId;
            sch.ExecutionDate = DateTime.UtcNow;
            // Used only in the final log line; the catch block changes it to "failed".
            string operationOutcome = "succeeded";

            try
            {
                // The base address comes from the farm property bag. If that entry is missing,
                // ToString throws here and the run is recorded as failed.
                UriBuilder uriBuilder = new UriBuilder(SPFarm.Local.Properties[StaticStrings.SPEMApplicationUrl].ToString());
                uriBuilder.Path = "_layouts/spem/";


                #region Encrypt the FeatureScheduleId and create URL

                // The ID is zero-padded to eight digits before encryption, so 42 becomes
                // "00000042". Both the ID and the owner login are encrypted and then URL-encoded
                // into the query string.
                string encryptedFeatureScheduleId = CryptoUtils.Encrypt(execState.ScheduleId.ToString("D8"));
                uriBuilder.Path += extendedFeatureSchedule.ReportUrl;
                uriBuilder.Query = string.Format("{0}={1}&{2}={3}", "ScheduleId",
                    HttpUtility.UrlEncode(encryptedFeatureScheduleId),
                    "ExportUserName",
                    HttpUtility.UrlEncode(CryptoUtils.Encrypt(schedule.Owner)));

                #endregion

                // UseDefaultCredentials sends the Windows credentials of the account this worker
                // thread runs under.
                WebRequest req = WebRequest.Create(uriBuilder.Uri);
                req.UseDefaultCredentials = true;
                // The timeout is in milliseconds: 5 minutes gives 5 * 60 * 1000 = 300000.
                req.Timeout = CurrentApplicationManager.FeatureScheduleTimeoutMinutes * 60 * 1000;

                #region Get the feature PDF export

                using (WebResponse resp = req.GetResponse())
                {
                    #region Verify that the file was generated properly

                    const int bufferSize = 8192;
                    using (Stream respStream = resp.GetResponseStream())
                    {
                        if (respStream == null) { throw new Exception("Scheduled report export did not return a response."); }

                        // ResponseUri is the address after any redirects. A redirect to one of the
                        // error pages is therefore caught by its last path segment, compared
                        // case-insensitively.
                        string[] urlParts = resp.ResponseUri.Segments;
                        if (urlParts.Length > 0)
                        {
                            string lastPart = urlParts[urlParts.Length - 1];
                            if (lastPart.Equals("NoAccess.aspx", StringComparison.InvariantCultureIgnoreCase))
                            {
                                throw new Exception(string.Format(Assets.Resources.FarmManager.ExportFailedCredentialsNotUserErrorMessage, StaticStrings.ApplicationName));
                            }

                            if (lastPart.Equals("FeatureError.aspx", StringComparison.InvariantCultureIgnoreCase))
                            {
                                throw new Exception(string.Format(
                                       string.Format(Assets.Resources.FarmManager.ExportFailedNoFeatureAccessErrorMessage, StaticStrings.ApplicationName, extendedFeatureSchedule.FeatureTitle)));
                            }
                            if (lastPart.Equals("Error.aspx", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // The error page carries its message in the query string. Every
                                // '?' is removed, so "?Timeout" becomes "Timeout".
                                string errorMessage = resp.ResponseUri.Query.Replace("?", "");
                                throw new Exception(
                                string.Format(Assets.Resources.FarmManager.ExportFailedUnknownErrorMessage, errorMessage));
                            }
                        }
                        // When the report page sets the ScheduleWithoutPDF header, the run is an
                        // action with no file and only a notification is emailed. Otherwise an
                        // attachment is required.
                        if (resp.Headers["ScheduleWithoutPDF"] == null)
                        {
                            string contentDisposition = resp.Headers["Content-Disposition"];
                            // With no attachment, the ObjectPermissionsReportTimeOut header
                            // becomes the failure message if it is present; otherwise a generic
                            // message is used.
                            if (contentDisposition == null)
                            {
                                string objectPermissionsTimeOutMessage = resp.Headers["ObjectPermissionsReportTimeOut"];
                                if (objectPermissionsTimeOutMessage == null)
                                {
                                    throw new Exception("Scheduled report export did not return an attachment.");
                                }
                                throw new Exception(objectPermissionsTimeOutMessage);
                            }

                            ContentDisposition disposition = new ContentDisposition(contentDisposition);

                            // The name is URL-decoded and path separators are replaced so it stays
                            // a single file name: "a/b\c.pdf" becomes "a-b-c.pdf".
                            string fileName = HttpUtility.UrlDecode(disposition.FileName).Replace('/', '-').Replace('\\', '-');

                            #endregion
                            #region Export the PDF to folder

                            // The file read for the folder is kept, as the response cannot be read
                            // a second time for the email attachment.
                            byte[] fileBytes = null;

                            // DestinationType is a flags value. The library and email branches are
                            // tested separately, and both run when both flags are set.
                            if ((extendedFeatureSchedule.DestinationType & FeatureScheduleDestinationType.DocumentLibrary) == FeatureScheduleDestinationType.DocumentLibrary)
                            {
                                // The same DestinationAddress is used to open the site and as the
                                // target folder for the upload.
                                using (SPSite spSite = new SPSite(extendedFeatureSchedule.DestinationAddress))
                                using (SPWeb spWeb = spSite.OpenWeb())
                                using (MemoryStream ms = new MemoryStream())
                                {
                                    // buffer and copy the file to memory for saving to SharePoint
                                    byte[] buffer = new byte[bufferSize];
                                    int bytesRead;
                                    // Copies the response in 8 KB chunks and writes only the bytes
                                    // actually read, so a short read is stored at its true length.
                                    while ((bytesRead = respStream.Read(buffer, 0, buffer.Length)) > 0)
                                    {
                                        ms.Write(buffer, 0, bytesRead);
                                    }

                                    fileBytes = ms.ToArray();
                                    spWeb.UploadFileToFolder(extendedFeatureSchedule.DestinationAddress, fileName, fileBytes);
                                    Logger.Instance.Info(string.Format("Report '{0}' successfully saved to '{1}'", fileName, extendedFeatureSchedule.DestinationAddress));
                                }
                            }

                            #endregion

                            #region Export the PDF to email

                            if ((extendedFeatureSchedule.DestinationType & FeatureScheduleDestinationType.Email) == FeatureScheduleDestinationType.Email)
                            {
                                // Outgoing mail settings are read from the Central Administration
                                // web application. Any failure is rethrown with a message about
                                // configuring outgoing mail, which sends the run to the failure
                                // path.
                                string smtpServer = null;
                                string senderAddress = null;
                                try
                                {
                                    SPWebApplication spWebApplication = SPAdministrationWebApplication.Local;

                                    // http://msdn.microsoft.com/en-us/library/microsoft.sharepoint.administration.spoutgoingemailservice.server_members(office.14).aspx

                                    SPOutgoingEmailService outgoingService = spWebApplication.OutboundMailServiceInstance;
                                    SPServiceInstance serviceInstance = outgoingService.Server;
                                    smtpServer = serviceInstance.Address;
                                    senderAddress = spWebApplication.OutboundMailSenderAddress;
                                }
                                catch (Exception ex)
                                {
                                    throw new Exception(
                                        "Could not retrieve outgoing mail settings from SharePoint Farm. Outgoing mail must be configured before scheduled reports can be delivered by email.",
                                        ex);
                                }

                                MailMessage mail = new MailMessage(senderAddress, extendedFeatureSchedule.DestinationAddress);
                                mail.Subject = string.Format(Assets.Resources.FarmManager.AutomatedExportMessage, StaticStrings.ApplicationName, extendedFeatureSchedule.FeatureTitle);
                                string messageBodyPart1 = string.Format(Assets.Resources.FarmManager.MessageBodyPart1Text, StaticStrings.ApplicationName, extendedFeatureSchedule.FeatureTitle,
                                    schedule.LastRunLocal);
                                mail.Body = string.Format(Assets.Resources.FarmManager.MessageBodyText, messageBodyPart1, StaticStrings.ProductName, extendedFeatureSchedule.OwnerDisplayName);
                                // If no library upload ran, fileBytes is null and the live
                                // response stream is attached instead. This works because Send
                                // runs inside the using block that owns respStream.
                                mail.Attachments.Add(new Attachment(fileBytes != null ? new MemoryStream(fileBytes) : respStream, fileName));

                                SmtpClient smtp = new SmtpClient(smtpServer);
                                smtp.Send(mail);
                                Logger.Instance.Info(string.Format("Report '{0}' successfully emailed to '{1}'", fileName, extendedFeatureSchedule.DestinationAddress));
                            }

                            #endregion
                        }
                        else
                        {
                            //Send no report file was actually attached

                            User user = CurrentApplicationManager.SPEMDatabaseManager.GetValidUser(schedule.Owner, false);
                            // Uses the owner login when the looked-up display name is empty.
                            string ownerDisplayName = user.DisplayName.IsNullOrEmpty() ? schedule.Owner : user.DisplayName;

                            // The body is the page's NotificationEmailBody header followed by a
                            // footer naming the owner. A missing header adds nothing to the text.
                            string emailBodyText = resp.Headers["NotificationEmailBody"] + string.Format(Assets.Resources.FarmManager.AutomatedActionMessageFooter, ownerDisplayName);
                            this.EmailActionFeatureConfirmation(extendedFeatureSchedule, emailBodyText);
                        }
                    }
                }

                #endregion

                // History records the UTC start time and the elapsed time. LastRun is then reset
                // to that start time, replacing the value saved before the request.
                sch.Outcome = ScheduledReportOutcome.Success;
                sch.Duration = DateTime.UtcNow - sch.ExecutionDate;
                sch.Message = ScheduledReportOutcome.Success.ToString();
                Process.SaveScheduleHistory(sch);
                schedule.LastRun = sch.ExecutionDate;
                extendedFeatureSchedule.LastRunOutcome = sch.Outcome;
                // NextRunDate is given the local time at completion, and the result is saved
                // together with the Idle status.
                schedule.NextRun = schedule.NextRunDate(DateTime.Now);
                extendedFeatureSchedule.Status = FeatureScheduleStatus.Idle;
                Process.SaveFeatureSchedule(extendedFeatureSchedule);
            }
            catch (Exception ex)
            {
                #region Log any messages to the database and Windows Event Log

                // Reached by any failure in the request, the upload, the mail or the success
                // bookkeeping. The error is logged first, then the same history and reset steps
                // run with a Failed outcome.
                LogException(ex, extendedFeatureSchedule, scheduleMessage);

                #endregion

                sch.Outcome = ScheduledReportOutcome.Failed;
                sch.Duration = DateTime.UtcNow - sch.ExecutionDate;
                sch.Message = string.Format("Error: {0}", ex.Message);
                Process.SaveScheduleHistory(sch);
                schedule.LastRun = sch.ExecutionDate;
                extendedFeatureSchedule.LastRunOutcome = sch.Outcome;
                schedule.NextRun = schedule.NextRunDate(DateTime.Now);
                extendedFeatureSchedule.Status = FeatureScheduleStatus.Idle;
                Process.SaveFeatureSchedule(extendedFeatureSchedule);
                operationOutcome = "failed";

                // For permission-snapshot schedules the failure is also emailed to the
                // destination, with the outcome, duration and message in the body.
                if (extendedFeatureSchedule.IsPermissionsSnapshotSchedule(CurrentApplicationManager, "PermissionsSnapshot"))
                {
                    string emailBodyText = string.Format(Assets.Resources.PermissionsSnapshot.ErrorEmailBody, sch.Outcome, sch.Duration, sch.Message);
                    try
                    {
                        this.EmailActionFeatureConfirmation(extendedFeatureSchedule, emailBodyText);
                    }
                    catch (Exception mailException)
                    {
                        // Left unhandled on this thread-pool thread, it would end the hosting process
                        LogException(mailException, extendedFeatureSchedule, scheduleMessage);
                    }
                }
            }

            // Runs after both paths. A schedule with no next run is logged as "(null)".
            Logger.Instance.Info(string.Format("Schedule ID={0} {1}; next scheduled run set to {2}", extendedFeatureSchedule.FeatureScheduleId, operationOutcome, schedule.NextRun.HasValue ? schedule.NextRun.Value.ToString() : "(null)"));

            #region Perform any grooming

            // Grooming runs after every run, whether it succeeded or failed.
            Process.GroomRepository();

            #endregion
        }

        /// <summary>
        /// Writes to the general logger first, so the failure is recorded even if the database
        /// lookup that follows fails.
        /// </summary>
        private void LogException(Exception exception, ExtendedFeatureSchedule featureSchedule, string scheduleMessage)
        {
            try
            {
                Logger.Instance.Error(string.Format("Schedule failed: {0}", scheduleMessage), exception);

                // Looks up CurrentUserLogin, the caller that queued the run, not the schedule
                // owner. Without a matching user, only a logger message notes that the error log
                // was skipped.
                User user = CurrentApplicationManager.SPEMDatabaseManager.GetValidUser(CurrentUserLogin, false);
                if (user != null)
                {
                    string title = string.Format("Schedule failed: {0}  Schedule info: {1}", exception.Message, scheduleMessage);
                    CurrentApplicationManager.LogError(user.ID, featureSchedule.FeatureTitle ?? "Unknown Error Source", title, exception.StackTrace);
                }
                else
                {
                    Logger.Instance.Error(string.Format("Unable to look up {0} user for login='{1}'; could not write to Error Log", StaticStrings.ApplicationName, CurrentUserLogin));
                }
            }
            catch (Exception)
            {
                // We don't want to get into an infinite loop trying to log an error occurring with the logger
            }
        }

        [WebMethod(Description = "Returns a list of all scheduled features, displaying the ID, Name, and Owner for each.")]
        public List<string> GetAllFeatureSchedules()
        {
            // Init's result is not used here; the list comes straight from Process.
            Init();

            List<string> output = new List<string>();

            foreach (ExtendedFeatureSchedule schedule in Process.GetAllFeatureSchedules())
            {
                output.Add(string.Format("ID={0}, Name='{1}', Owner='{2}'", schedule.FeatureScheduleId, schedule.Schedule.Name, schedule.Owner));
            }

            // An empty result becomes a one-line message, so callers always get at least one
            // entry.
            if (output.Count == 0)
            {
                output.Add("No feature schedules were found in the database.");
            }

            return output;
        }

        [WebMethod(Description = "Runs a scheduled feature immediately, without waiting for the next scheduled run time; use the GetAllFeatureSchedules method to determine the ID of a scheduled feature.")]
        public List<string> RunScheduleById(int scheduleId)
        {
            Init();

            List<string> output = new List<string>();
            // Loaded only to check the ID and describe the schedule. The worker loads it again by
            // ID when it runs, so the details shown are those from before the run.
            ExtendedFeatureSchedule schedule = Process.GetFeatureSchedule(scheduleId);
            if (schedule == null)
            {
                output.Add(string.Format("No scheduled feature with ID={0} was found.", scheduleId));
            }
            else
            {
                ExecuteJobState state = new ExecuteJobState(scheduleId);
                // Returns before the run finishes. The output confirms only that the run was
                // submitted, not that it succeeded.
                ThreadPool.QueueUserWorkItem(new WaitCallback(ExecuteJobWorker), state);
                output.Add(string.Format("Submitted scheduled feature with ID {0} for processing", scheduleId));
                output.Add(string.Empty);
                output.Add(string.Format("Schedule Name: {0}", schedule.Schedule.Name));
                output.Add(string.Format("Schedule Description: {0}", schedule.Schedule.Description));
                output.Add(string.Format("Schedule Owner: {0}", schedule.Owner));
                output.Add(string.Empty);
                output.Add(string.Format("Feature Name: {0}", schedule.FeatureTitle));
                output.Add(string.Format("Feature URL: {0}", schedule.ReportUrl));
                output.Add(string.Format("Session ID: {0}", schedule.ReportSessionId));
            }

            return output;
        }

        private void EmailActionFeatureConfirmation(ExtendedFeatureSchedule extendedFeatureSchedule, string emailBody)
        {
            if (extendedFeatureSchedule.DestinationAddress.IsNullOrEmpty() || extendedFeatureSchedule.DestinationAddress == "<none selected>") { return; }

            string smtpServer = null;
            string senderAddress = null;
            try
            {
                SPWebApplication spWebApplication = SPAdministrationWebApplication.Local;
                #region http://msdn.microsoft.com/en-us/library/microsoft.sharepoint.administration.spoutgoingemailservice.server_members(office.14).aspx

                SPOutgoingEmailService outgoingService = spWebApplication.OutboundMailServiceInstance;
                SPServiceInstance serviceInstance = outgoingService.Server;
                smtpServer = serviceInstance.Address;
                senderAddress = spWebApplication.OutboundMailSenderAddress;

                #endregion
            }
            catch (Exception ex)
            {
                throw new Exception("Could not retrieve outgoing mail settings from SharePoint Farm. Outgoing mail must be configured before scheduled reports can be delivered by email.", ex);
            }

            #region Notification logic
            // This body is sent as HTML, unlike the report email, whose body is left as plain
            // text.
            MailMessage message = new MailMessage(senderAddress, extendedFeatureSchedule.DestinationAddress)
            {

                Subject = string.Format(Assets.Resources.FarmManager.AutomatedActionMessage, StaticStrings.ApplicationName,
                    extendedFeatureSchedule.FeatureTitle),
                Body = emailBody,
                IsBodyHtml = true
            };

            // The SMTP host is the address of the farm's outgoing mail server. Send errors
            // propagate to the caller, which the failure path catches and logs.
            SmtpClient smtpClient = new SmtpClient(smtpServer);
            smtpClient.Send(message);
            #endregion
            Logger.Instance.Info(string.Format("Notification email successfully sent to '{0}'", extendedFeatureSchedule.DestinationAddress));
        }
    }
}
