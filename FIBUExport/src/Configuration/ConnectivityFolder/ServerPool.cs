/*
 * Holds the servers from repeated Server elements; the constructor starts with an empty list, and
 * GetServer returns the first server with a matching id, or null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using FIBUExport.Common;

namespace FIBUExport.Configuration.ConnectivityFolder
{
    [XmlRoot("ServerPool")]
    public class ServerPool
    {
        public ServerPool()
        {
            Servers = new List<Server>();
        }

        [XmlElement("Server", typeof(Server))]
        public List<Server> Servers { get; set; }

        public Server GetServer(string serverId)
        {
            return Servers.FirstOrDefault(x => x.Id == serverId);
        }
    }
}
