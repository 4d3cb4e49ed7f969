using System.Collections.Generic;
using System.Xml.Linq;

namespace Raldatec.EP2.Client.XmlMessageSender.SiConfig
{
    /// <summary>
    /// Access configuration data to send to the terminal from a data source such as file system or database.
    /// </summary>
    public interface ISiConfigDataProvider
    {
        /// <summary>
        /// Gets the configuration elements that answer a configuration data request from the
        /// terminal; an empty result means no data is sent.
        /// </summary>
        IEnumerable<XElement> GetConfigData(XElement configDataRequest);
    }
}
