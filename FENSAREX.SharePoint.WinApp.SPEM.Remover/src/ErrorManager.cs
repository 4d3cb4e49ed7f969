/*
 * Keeps one shared error record for the application. Each ShowError call sets HasErrors, appends
 * the message to ErrorMessages and then shows a modal error box. The box blocks until it is
 * closed. ErrorText later joins every stored message.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FENSAREX.SharePoint.WinApp.SPEM.Remover
{
    public class ErrorManager
    {
        

        #region "CLASS SINGLETON SUPPORT"

        /// <summary>
        /// Created on the first GetInstance call and then reused. The private constructor makes
        /// GetInstance the only way to get an object.
        /// </summary>
        private static ErrorManager instance;

        public bool HasErrors
        {
            get { return propHasErrors; }
            set { propHasErrors = value; }
        }
        private bool propHasErrors = false;

        private ErrorManager()
        {

        }

        public static ErrorManager GetInstance()
        {
            if(instance == null)
            {
                instance = new ErrorManager();
            }

            return instance;
        }

        #endregion

        public void ShowError(Exception ex)
        {
            this.propHasErrors = true;
            this.ErrorMessages.Add(ex.Message);
            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowError(String message)
        {
            this.propHasErrors = true;
            this.ErrorMessages.Add(message);
            MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public List<String> ErrorMessages
        {
            get { return this.propErrorMessages; }
            set { this.propErrorMessages = value; }
        }
        /// <summary>
        /// Starts with capacity zero and grows as ShowError adds messages. The setter can swap in
        /// another list, and later messages go into that list.
        /// </summary>
        private List<String> propErrorMessages = new List<String>(0);

        public String ErrorText
        {
            get
            {
                String returnVal = "";
                // Messages are joined with no separator, so "A" and "B" give "AB". An empty list
                // gives "".
                foreach(String str in this.ErrorMessages)
                {
                    returnVal = returnVal + str;
                }

                return returnVal;
            }            
        }

    }
}
