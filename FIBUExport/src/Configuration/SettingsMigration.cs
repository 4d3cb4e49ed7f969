/*
 * Reads an older settings XML layout into the current FibuSyncConfiguration settings; WriteXml
 * writes nothing, so the conversion is read-only. ReadXml steps through every node and checks it
 * against each legacy element name, copying the client id, the highest export sequence and the
 * single-server SFTP values. The SFTP date, password and private key are applied only after
 * SFTPLastUsername has created the server entry. Obsolete PMS sequence elements that still hold a
 * positive value are collected into one message, which is shown and then thrown after the whole
 * input has been read.
 */
using FIBUExport.Common;
using FIBUExport.Configuration.ConnectivityFolder;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace FIBUExport.Configuration
{
    [XmlRoot("Settings")]
    public class SettingsMigration : IXmlSerializable
    {
        /// <summary>
        /// Holds the single server entry built from SFTPLastUsername; the later SFTP elements are
        /// ignored while it is still null.
        /// </summary>
        private ServerSettings serverSettings = null;

        public XmlSchema GetSchema() { return null; }

        public void ReadXml(XmlReader reader)
        {
            var errorMessage = new StringBuilder();

            // Reads to the end of the input, testing each position against every legacy element
            // name.
            while (reader.Read())
            {
                var clientIdNode = reader.GetElement("AbacusClientId");
                if (clientIdNode != null)
                {
                    FibuSyncConfiguration.Instance.Settings.ClientId = clientIdNode.Value;
                }

                var topasLastSequenceNode = reader.GetElement("LastExportSequence");
                // The sequence is only ever raised: with a stored value of 500 and 450 in the
                // file, 500 is kept; unparsable values are ignored.
                if (topasLastSequenceNode != null &&
                    long.TryParse(topasLastSequenceNode.Value, out var topasSequenceNumber) &&
                    topasSequenceNumber > FibuSyncConfiguration.Instance.Settings.TopasLastSequence)
                {
                    FibuSyncConfiguration.Instance.Settings.TopasLastSequence = topasSequenceNumber;
                }

                var lastUsernameNode = reader.GetElement("SFTPLastUsername");
                if (lastUsernameNode != null)
                {
                    var lastUsername = lastUsernameNode.Value;
                    // An empty username creates no server entry; a non-empty one replaces the
                    // whole ServerSettings list with this single entry.
                    if (lastUsername.Length > 0)
                    {
                        serverSettings = new ServerSettings();
                        serverSettings.ServerId = "Aduno-FTP";
                        serverSettings.LastUsername = lastUsername;
                        FibuSyncConfiguration.Instance.Settings.ServerSettings = new List<ServerSettings> { serverSettings };
                    }
                }

                var lastFileDateNode = reader.GetElement("SFTPLastFileDate");
                if (lastFileDateNode != null && serverSettings != null)
                {
                    // DateTime.Parse throws on a malformed date, which aborts ReadXml.
                    serverSettings.LastFileDate = DateTime.Parse(lastFileDateNode.Value);
                }

                var encodedPasswordNode = reader.GetElement("SFTPEncodedPwd");
                if (encodedPasswordNode != null && serverSettings != null)
                {
                    serverSettings.EncodedPwd = encodedPasswordNode.Value;
                }

                var twintPrivateKeyNode = reader.GetElement("SFTPTwintPrivateKey");
                if (twintPrivateKeyNode != null && serverSettings != null)
                {
                    // The private key is stored on Settings itself but, like the other SFTP
                    // values, only once a server entry exists.
                    FibuSyncConfiguration.Instance.Settings.TwintPrivateKey = twintPrivateKeyNode.Value;
                }

                var adunoTopasLastSequenceNode = reader.GetElement("AdunoPMSLastSequence");
                // Only a positive value is reported; zero or an unparsable value is accepted
                // silently, and the value itself is never migrated.
                if (adunoTopasLastSequenceNode != null &&
                    long.TryParse(adunoTopasLastSequenceNode.Value, out long adunoLastSequence) && adunoLastSequence > 0)
                {
                    errorMessage.AppendLine("<AdunoPMSLastSequence> element in 'settings.xml' is still in use. Use element <AdunoPMSLastSequenceList> instead.");
                }

                var ccvTopasLastSequenceNode = reader.GetElement("CcvPMSLastSequence");
                if (ccvTopasLastSequenceNode != null &&
                    long.TryParse(ccvTopasLastSequenceNode.Value, out long ccvLastSequence) && ccvLastSequence > 0)
                {
                    errorMessage.AppendLine("<CcvPMSLastSequence> element in 'settings.xml' is still in use. Use element <CcvPMSLastSequenceList> instead.");
                }
            }

            // Errors are collected so both obsolete elements appear in one dialog; values already
            // copied into Settings stay in place when the exception is thrown.
            if (errorMessage.Length > 0)
            {
                var errorMessageString = errorMessage.ToString();
                MessageBox.Show(errorMessageString, "Error");
                throw new ApplicationException(errorMessageString);
            }
        }

        public void WriteXml(XmlWriter writer) { }
    }
}
