/*
 * Holds the setup input for creating a connector's credentials: a user name, two activation
 * values, a key file and its password, old and new passwords, and extra files stored by key. The
 * user password and the individual-password flag are fixed by the constructor and are read-only
 * afterwards, while the other values are set through properties. CallBack lets setup code report a
 * ConnectorEvent to whatever handler the caller attached.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace FIBUExport.Connectivity
{
    //class to handle a required credentials setup like certificates

    public class ConnectorConfigData
    {
        public string UserName { get; set; }

        private string activationA = string.Empty;
        private string activationB = string.Empty;
        private string keyFile = string.Empty;
        private string keyFilePwd = string.Empty;
        private string userPwd = string.Empty;
        private string oldPwd = string.Empty;

        private bool isIndividualPwd;

        private Dictionary<string, string> addFileList;

        /// <summary>
        /// Public field that may stay null, in which case CallBack does nothing.
        /// </summary>
        public ConnectorCallBack CallBackHandler;

        public ConnectorConfigData(string userPwd, bool isIndividualPwd)
        {
            UserName = string.Empty;
            this.userPwd = userPwd;
            this.isIndividualPwd = isIndividualPwd;

            addFileList = new Dictionary<string, string>();
        }

        public string ActivationA
        {
            get { return activationA; }
            set { activationA = value; }
        }


        public string ActivationB
        {
            get { return activationB; }
            set { activationB = value; }
        }

        public string OldPwd
        {
            get { return oldPwd; }
            set { oldPwd = value; }
        }

        public string KeyFile
        {
            get { return keyFile; }
            set { keyFile = value; }
        }

        public string KeyFilePwd
        {
            get { return keyFilePwd; }
            set { keyFilePwd = value; }
        }

        public string UserPwd
        {
            get { return userPwd; }
        }

        public bool IsIndividualPwd
        {
            get { return isIndividualPwd; }
        }

        public void AddFile(string key, string filename)
        {
            // Dictionary.Add throws ArgumentException on a key that was already added and
            // ArgumentNullException on a null key.
            addFileList.Add(key, filename);
        }

        public string GetFile(string key)
        {
            // An unknown key yields an empty string rather than an exception, so callers test for
            // empty instead of catching.
            string filename = string.Empty;

            if (addFileList.ContainsKey(key))
            {
                filename = addFileList[key];
            }

            return filename;
        }

        public void CallBack(ConnectorEvent e, object ctx)
        {
            if (this.CallBackHandler != null)
            {
                this.CallBackHandler(e, ctx);
            }
        }

    }
}
