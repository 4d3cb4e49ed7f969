/*
 * Collects and displays error and information messages for the configurator, and defines a
 * settings holder for a database. ErrorManager is a single instance that GetInstance creates on
 * its first call; its constructor captures the synchronization context of that calling thread.
 * ShowError records the message and sets HasErrors before showing a dialog, while ShowMessage only
 * shows one. Both go through ShowMessageBox, which moves the dialog onto the captured context when
 * there is one, and ClearErrors resets the recorded state.
 */
using System;
using System.Security.Principal;
using Microsoft.Win32;
using System.Threading;
using System.Windows.Forms;
using System.Timers;
using System.DirectoryServices;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using FENSAREX.SharePoint.WinApp.SPEM.Configurator;
using System.Collections.Generic;

namespace FENSAREX.SharePoint.WinApp.SPEM.Configurator
{
    public class ErrorManager
    {
        private bool propHasErrors = false;
        public bool HasErrors { get { return propHasErrors; } set { propHasErrors = value; } }

        private List<string> propErrorMessages = new List<string>(0);
        public List<string> ErrorMessages
        {
            get { return propErrorMessages; }
            set { propErrorMessages = value; }
        }
        /// <summary>
        /// Joins the messages with no separator, so ["Disk full.", "Retry."] gives "Disk
        /// full.Retry.". An empty list gives an empty string.
        /// </summary>
        public string ErrorText
        {
            get
            {
                string errors = "";
                foreach (string error in ErrorMessages)
                {
                    errors += error;
                }

                return errors;
            }
        }

        /// <summary>
        /// The shared instance, which stays null until the first GetInstance call.
        /// </summary>
        static ErrorManager instance = null;

        /// <summary>
        /// Captured once, when the instance is created. It is null when the creating thread had no
        /// synchronization context.
        /// </summary>
        private readonly System.Threading.SynchronizationContext syncContext;
        /// <summary>
        /// The owner window for every dialog. When it is null, the message box is shown without an
        /// owner.
        /// </summary>
        public IWin32Window ParentWindow { get; set; }

        private ErrorManager()
        {
            syncContext = System.Threading.SynchronizationContext.Current;
        }

        public static ErrorManager GetInstance()
        {

            if (instance == null)
            {
                // Create an empty object.
                instance = new ErrorManager();
            }

            return instance;
        }

        /// <summary>
        /// A null exception is ignored, and nothing is recorded or shown. Otherwise only its
        /// Message text is used.
        /// </summary>
        public void ShowError(Exception ex)
        {
            if (ex != null)
            {
                ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Records the message before showing the dialog, so HasErrors and ErrorText already
        /// include it while the dialog is open.
        /// </summary>
        public void ShowError(string message)
        {
            propHasErrors = true;
            ErrorMessages.Add(message);

            ShowMessageBox(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Unlike ShowError, this records nothing and swallows any exception from showing the
        /// dialog.
        /// </summary>
        public void ShowMessage(string strMessage)
        {
            try
            {
                ShowMessageBox(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch
            {
            }
        }

        private void ShowMessageBox(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Forward the call to the main thread to avoid potential deadlock issues.
            if (syncContext != null)
            {
                // Send blocks the calling thread until the dialog has been closed on the captured
                // context's thread.
                syncContext.Send(o => MessageBox.Show(this.ParentWindow, message, caption, buttons, icon), null);
            }
            else
            {
                MessageBox.Show(this.ParentWindow, message, caption, buttons, icon);
            }
        }

        /// <summary>
        /// Safe to call when nothing is recorded. The null check also tolerates ErrorMessages
        /// having been set to null through its setter.
        /// </summary>
        public void ClearErrors()
        {
            // Clear the error messages.
            if (ErrorMessages != null && ErrorMessages.Count > 0)
            {
                ErrorMessages.Clear();
            }

            // Reset management of errors.
            propHasErrors = false;
        }

    }

    /// <summary>
    /// Holds database creation settings. Size starts as "10 MB", the other strings start empty, and
    /// TransactionMode starts as ErrorHandling.Ask.
    /// </summary>
    class DatabaseInfo
    {
        string size = "10 MB";
        public string Size
        {
            get { return size; }
            set { size = value; }
        }
        string location = string.Empty;
        public string Location
        {
            get { return location; }
            set { location = value; }
        }
        string logLocation = string.Empty;
        public string LogLocation
        {
            get { return logLocation; }
            set { logLocation = value; }
        }
        string collate = string.Empty;
        public string Collate
        {
            get { return collate; }
            set { collate = value; }
        }
        string recoveryMode = string.Empty;
        public string RecoveryMode
        {
            get { return recoveryMode; }
            set { recoveryMode = value; }
        }
        ErrorHandling transactionMode = ErrorHandling.Ask;
        public ErrorHandling TransactionMode
        {
            get { return transactionMode; }
            set { transactionMode = value; }
        }

        #region Constructors
        public DatabaseInfo() {}
        /// <summary>
        /// Sets the five string settings, while TransactionMode keeps its default of
        /// ErrorHandling.Ask.
        /// </summary>
        public DatabaseInfo(string size, string location, string logLocation, string collate, string recoveryMode)
        {
            this.size = size;
            this.location = location;
            this.logLocation = logLocation;
            this.collate = collate;
            this.recoveryMode = recoveryMode;
        }
        #endregion
    }
}
