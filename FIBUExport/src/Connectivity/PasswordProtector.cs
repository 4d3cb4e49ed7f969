/*
 * Protects a randomly generated secret with a password the user chooses, and keeps only the
 * encrypted bytes, which are serialized as the EncodedData XML attribute. SetPassword creates the
 * secret once. DecodePassword, ValidatePassword and ChangePassword all try to decrypt with the
 * user password and treat InvalidPasswordException as a wrong password. Clearing the stored bytes
 * is checked against the shared instance in
 * FibuSyncConfiguration.Instance.Settings.ConnectorSettings and against the connector pool.
 */
using FIBUExport.Configuration;
using System;
using System.Xml.Serialization;

namespace FIBUExport.Connectivity
{
    public class PasswordProtector
    {
        private byte[] encodedPwd;

        public PasswordProtector()
        {
        }

        protected string GetRandomPassword()
        {
            return Util.GetRandomPassword(32);
        }

        /// <summary>
        /// Passwords shorter than 4 characters are rejected before any encryption, and encodedPwd
        /// is replaced only when encryption succeeds.
        /// </summary>
        protected void EncodePassword(string plainPwd, string userPwd)
        {
            if (userPwd.Length < 4)
            {
                throw new Exception("Password is too short. At least 4 characters are required.");
            }

            encodedPwd = DataProtect.EncryptText(plainPwd, userPwd);
        }

        /// <summary>
        /// Returns false only for InvalidPasswordException. Any other exception is wrapped and
        /// rethrown, so callers must not read a throw as a wrong password. On false, plainPwd keeps
        /// the value the caller passed in.
        /// </summary>
        public bool DecodePassword(string userPwd, ref string plainPwd)
        {
            bool result = true;

            try
            {
                plainPwd = DataProtect.DecryptText(encodedPwd, userPwd);
            }
            catch (Exception ex)
            {
                if (ex is InvalidPasswordException)
                {
                    result = false;
                }
                else
                {
                    throw new Exception("Unexpected exception in DecodePassword", ex);
                }
            }

            return result;
        }

        public bool HasPassword
        {
            get
            {
                if (encodedPwd != null)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Allowed only while no data is stored. The user password wraps a fresh 32-character
        /// random secret, so the user never sees the secret itself.
        /// </summary>
        public void SetPassword(string newUserPwd)
        {
            if (encodedPwd != null)
            {
                throw new Exception("Password already exists, use ChangePassword.");
            }

            EncodePassword(GetRandomPassword(), newUserPwd);
        }

        /// <summary>
        /// The secret stays the same and only the password wrapping it changes, so data encrypted
        /// with the secret stays readable.
        /// </summary>
        public bool ChangePassword(string currentUserPsw, string newUserPwd)
        {
            string plainPwd = null;
            if (!DecodePassword(currentUserPsw, ref plainPwd))
            {
                return false;
            }

            EncodePassword(plainPwd, newUserPwd);
            return true;
        }

        public bool ValidatePassword(string userPwd)
        {
            string plainPwd = null;
            return DecodePassword(userPwd, ref plainPwd);
        }

        /// <summary>
        /// Clears the data only when this instance equals the shared ConnectorSettings and every
        /// connector in the pool has its own password. In every other case it returns false and
        /// changes nothing.
        /// </summary>
        public bool ResetPassword()
        {
            if (this.Equals(FibuSyncConfiguration.Instance.Settings.ConnectorSettings))
            {
                foreach (FIBUExport.Configuration.ConnectivityFolder.Connector c in FibuSyncConfiguration.Instance.ConnectorPool.Connectors)
                {
                    if (!c.HasPassword)
                    {
                        return false;
                    }
                }

                encodedPwd = null;
                return true;
            }
            return false;
        }

        [XmlAttributeAttribute("EncodedData")]
        public byte[] EncodedData
        {
            get
            {
                return encodedPwd;
            }
            // Setting null over existing data is refused for the shared instance, and for any
            // other instance while the shared one has no password. A non-null value, or null when
            // nothing is stored, is always accepted. XmlSerializer also goes through this setter
            // when loading.
            set
            {
                if (value == null &&
                    encodedPwd != null)
                {
                    PasswordProtector PPDefault = FibuSyncConfiguration.Instance.Settings.ConnectorSettings;
                    if (this.Equals(PPDefault))
                    {
                        throw new Exception("Common password encryption clearing is not allowed.");
                    }
                    else if (!PPDefault.HasPassword)
                    {
                        throw new Exception("Password encryption clearing is not allowed since common password is not set.");
                    }
                }

                encodedPwd = value;
            }
        }
    }
}
