using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Common.FileBasedDataSource
{
    /// <summary>
    /// Configuration data objects kept as XML files:
    /// baseDir/&lt;ep2 version&gt;/&lt;TCD|AD|AISD|LAID&gt;/&lt;id&gt;.xml (TCD, AISD and LAID by terminal
    /// id, AD by merchant id). Terminal to merchant assignments go to
    /// baseDir/&lt;ep2 version&gt;/Assignments.xml. An empty version means the default version.
    /// </summary>
    public class XmlFileDataSource
    {
        private readonly string baseDir;
        private readonly string defaultEp2SpecVersion;
        private readonly IFileBasedDataSourceLogger logger;

        public XmlFileDataSource(string baseDir, string defaultEp2SpecVersion, IFileBasedDataSourceLogger logger)
        {
            this.baseDir = baseDir;
            this.defaultEp2SpecVersion = defaultEp2SpecVersion;
            this.logger = logger;
        }

        /// <summary>
        /// Loads the data object; a missing file throws FileNotFoundException.
        /// </summary>
        public XmlDocument Get(string ep2Version, ConfigDataObject configDataObject, string id)
        {
            var path = GetPath(ep2Version, configDataObject, id);
            logger?.LoadingFile(path, configDataObject);
            if (!File.Exists(path))
                throw new FileNotFoundException($"No {GetFolder(configDataObject)} data for '{id}'.", path);

            var document = new XmlDocument();
            document.Load(path);
            return document;
        }

        /// <summary>
        /// Saves the data object's element (e.g. ep2:aisd) found in payload; a payload without it
        /// is reported to the logger and nothing is written.
        /// </summary>
        public void Put(string ep2Version, ConfigDataObject configDataObject, string id, XmlDocument payload, XmlNamespaceManager nsMgr)
        {
            var path = GetPath(ep2Version, configDataObject, id);
            var node = payload.SelectSingleNode("//ep2:" + GetFolder(configDataObject).ToLowerInvariant(), nsMgr);
            if (node == null)
            {
                logger?.CorrespondingDataFound(path, configDataObject);
                return;
            }

            var document = new XmlDocument();
            document.AppendChild(document.CreateXmlDeclaration("1.0", "UTF-8", null));
            document.AppendChild(document.ImportNode(node, true));
            logger?.SavingFile(path, configDataObject);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            document.Save(path);
        }

        /// <summary>
        /// Records that the terminal belongs to the merchant, replacing an earlier assignment.
        /// </summary>
        public void AssignTerminalToMerchant(string terminalId, string merchantId, string ep2Version)
        {
            var path = Path.Combine(GetVersionDir(ep2Version), "Assignments.xml");
            var document = File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement("assignments"));
            document.Root.Elements("assignment").Where(x => (string)x.Attribute("terminal") == terminalId).Remove();
            document.Root.Add(new XElement("assignment", new XAttribute("terminal", terminalId), new XAttribute("merchant", merchantId)));
            logger?.SavingFile(path, ConfigDataObject.AD);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            document.Save(path);
        }

        private string GetPath(string ep2Version, ConfigDataObject configDataObject, string id)
        {
            return Path.Combine(GetVersionDir(ep2Version), GetFolder(configDataObject), id + ".xml");
        }

        private string GetVersionDir(string ep2Version)
        {
            return Path.Combine(baseDir, string.IsNullOrEmpty(ep2Version) ? defaultEp2SpecVersion : ep2Version);
        }

        private static string GetFolder(ConfigDataObject configDataObject)
        {
            switch (configDataObject)
            {
                case ConfigDataObject.TCD:
                    return "TCD";
                case ConfigDataObject.AD:
                    return "AD";
                case ConfigDataObject.AISD:
                    return "AISD";
                case ConfigDataObject.LocalActivationData:
                    return "LAID";
                default:
                    throw new NotSupportedException($"Config data object '{configDataObject:d}' is not stored in files.");
            }
        }
    }
}
