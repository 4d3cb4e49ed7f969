/*
 * Keeps the list of configured connectors, serialized as repeated Connector elements under
 * ConnectorPool. It offers lookups by Guid or by name and uniqueness checks for a connector's name
 * and MT940 output file. Name and file comparisons ignore case and trim the argument, and the HTML
 * overview sorts the list by name in place before rendering it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using FIBUExport.Configuration.ConnectivityFolder;
using FIBUExport.Common;
using FIBULicence;
using FIBUExport.Resources;

namespace FIBUExport.Configuration.ConnectivityFolder
{
    [XmlRoot("ConnectorPool")]
    public class ConnectorPool : IHTMLOverview
    {
        private List<Connector> connectors;

        public ConnectorPool()
        {
            connectors = new List<Connector>();
        }

        public Connector GetConnectorByGuid(Guid guid)
        {
            return Connectors.FirstOrDefault(connector => connector.Guid.Equals(guid));
        }

        public Connector GetConnectorByName(string name)
        {
            // Case-insensitive; only the argument is trimmed, since the stored name was already
            // trimmed by its setter. Returns null when nothing matches.
            return Connectors.FirstOrDefault(connector => connector.Name.ToUpper().Equals(name.ToUpper().Trim()));
        }

        public void Add(Connector connector)
        {
            // Contains compares with the element's Equals, so adding the same instance twice has
            // no effect.
            if (!connectors.Contains(connector))
            {
                connectors.Add(connector);
            }
        }

        public void Remove(Connector connector)
        {
            connectors.Remove(connector);
        }

        public void Remove(Guid guid)
        {
            // An unknown Guid passes null, which List.Remove ignores.
            Remove(GetConnectorByGuid(guid));
        }

        /// <summary>
        /// Returns false when another connector would write MT940 files with the same folder,
        /// prefix and extension. The folder is compared against the resolved DestinationPathMT940,
        /// so an argument equal to the default path matches connectors with an empty DestFolder. A
        /// match counts only when current is given and has a different Guid, so current's own entry
        /// is skipped; with current null the result is true.
        /// </summary>
        public bool IsFileUnique(Connector current, string destFolder, string filePrefix, string fileExtension)
        {
            foreach (Connector connector in connectors)
            {
                if (destFolder.ToUpper().Trim().Equals(connector.DestinationPathMT940.ToUpper()) && filePrefix.ToUpper().Trim().Equals(connector.FilePrefix.ToUpper()) && fileExtension.ToUpper().Trim().Equals(connector.FileExtension.ToUpper()))
                {
                    if (current != null)
                    {
                        if (!current.Guid.Equals(connector.Guid))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same rule for names: a case-insensitive match with a connector other than current means
        /// the name is taken; with current null the result is true.
        /// </summary>
        public bool IsConnectorUnique(Connector current, string name)
        {
            foreach (Connector connector in connectors)
            {
                if (connector.Name.ToUpper().Equals(name.ToUpper().Trim()))
                {
                    if (current != null)
                    {
                        if (!current.Guid.Equals(connector.Guid))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        [XmlElement("Connector", typeof(Connector))]
        public List<Connector> Connectors
        {
            get
            {
                return connectors;
            }
            set
            {
                connectors = value;
            }
        }

        public string GetHTMLOverview()
        {
            var builder = new StringBuilder();

            // Sorts the stored list itself using Connector.CompareTo, so the pool stays in name
            // order afterwards.
            Connectors.Sort();

            builder.AppendLine(string.Format("<div class=header>{0}</div>", Resource.GetString("S838")));

            builder.AppendLine("<table>");
            builder.AppendLine("<tr>");
            // The e-document column is added to both the header and the rows under the same
            // licence flag, so the column counts stay equal.
            if (FIBULicence.Licence.Instance.EnableEDocs)
            {
                builder.AppendLine(string.Format("<th>{0}</th><th>{1}</th><th>{2}</th><th>{3}</th><th>{4}</th><th>{5}</th>", Resource.GetString("S130"), Resource.GetString("S190"), Resource.GetString("S811"), "API", Resource.GetString("S821"), Resource.GetString("S930")));
            }
            else
            {
                builder.AppendLine(string.Format("<th>{0}</th><th>{1}</th><th>{2}</th><th>{3}</th><th>{4}</th>", Resource.GetString("S130"), Resource.GetString("S190"), Resource.GetString("S811"), "API", Resource.GetString("S821")));
            }
            builder.AppendLine("</tr>");
            foreach (Connector connector in Connectors)
            {
                builder.AppendLine("<tr>");
                builder.AppendLine(string.Format("<td class=row1>{0}</td>", connector.Name));
                builder.AppendLine(string.Format("<td>{0}</td>", connector.Description));
                builder.AppendLine(string.Format("<td>{0}</td>", connector.InstituteName));
                builder.AppendLine(string.Format("<td>{0}</td>", connector.InstituteAPI));
                builder.AppendLine(string.Format("<td>{0}</td>", Resource.GetString((connector.MT940DownloadEnabled) ? "S168" : "S169")));
                if (FIBULicence.Licence.Instance.EnableEDocs)
                {
                    builder.AppendLine(string.Format("<td>{0}</td>", Resource.GetString((connector.EDocDownloadEnabled) ? "S168" : "S169")));
                }
                builder.AppendLine("</tr>");
            }
            builder.AppendLine("</table>");

            return builder.ToString();
        }
    }
}
