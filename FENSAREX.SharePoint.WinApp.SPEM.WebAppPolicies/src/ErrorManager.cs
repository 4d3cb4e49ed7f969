/*
 * Collects error messages for the application through one shared instance and shows each message
 * to the user in a modal box. Callers get the instance from GetInstance and call ShowError, which
 * sets HasErrors, appends the message and then displays it; ErrorText joins all collected
 * messages.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FENSAREX.SharePoint.WinApp.SPEM.WebAppPolicies
{
    public class ErrorManager
    {
        /// <summary>
        /// Created on the first call to GetInstance and reused by every later call.
        /// </summary>
        private static ErrorManager instance;
        private bool propHasErrors;
        public bool HasErrors
        {
            get { return propHasErrors; }
            set { propHasErrors = value; }
        }
        private List<string> propErrorMessages = new List<string>();
        public List<string> ErrorMessages
        {
            get { return propErrorMessages; }
            set { propErrorMessages = value; }
        }

        public string ErrorText
        {
            get
            {
                // Messages are joined with no separator, so "a." and "b." give "a.b."; an empty
                // list gives an empty string.
                string tmpError = "";
                foreach (string error in this.ErrorMessages)
                {
                    tmpError = tmpError + error;
                }
                return tmpError;
            }
        }

        /// <summary>
        /// Private, so instances come only from GetInstance.
        /// </summary>
        private ErrorManager()
        {
        }

        public static ErrorManager GetInstance()
        {
            if (instance == null)
            {
                instance = new ErrorManager();
            }
            return instance;
        }

        public void ShowError(Exception ex)
        {
            this.propHasErrors = true;
            this.ErrorMessages.Add(ex.Message);
            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
        public void ShowError(string message)
        {
            this.propHasErrors = true;
            this.ErrorMessages.Add(message);
            MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
    }
}
