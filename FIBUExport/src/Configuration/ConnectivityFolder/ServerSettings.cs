/*
 * Stored choice of a server along with the last-used directory, user name, file date and encoded
 * password; setting ServerId looks up the Server in the global ServerPool.
 */
using System;
using System.Xml.Serialization;

namespace FIBUExport.Configuration.ConnectivityFolder
{
    public class ServerSettings
    {
        private string serverId;

        [XmlElement("ServerId")]
        public string ServerId
        {
            get
            {
                return serverId;
            }
            set
            {
                serverId = value;
                // The ServerPool must be loaded first; an unknown id leaves Server null, which
                // IsValid then reports as false.
                Server = FibuSyncConfiguration.Instance.ServerPool.GetServer(serverId);
            }
        }

        [XmlElement("Directory")]
        public string Directory { get; set; }

        [XmlElement("LastUsername")]
        public string LastUsername { get; set; }

        [XmlElement("LastFileDate")]
        public DateTime LastFileDate { get; set; }

        [XmlElement("EncodedPwd")]
        public string EncodedPwd { get; set; }

        [XmlIgnore]
        public Server Server { get; private set; }

        [XmlIgnore]
        public bool IsValid
        {
            get
            {
                return Server != null;
            }
        }
    }
}
