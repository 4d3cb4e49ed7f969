/*
 * Keeps configuration data elements in memory under object names that compare case-insensitively,
 * and answers a request element with the list stored under the name in its ep2 ConfDataObj child.
 * Adds for the same name gather in one list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Raldatec.EP2.Common.Interfaces;
using System.Xml.Linq;
using Raldatec.EP2.Common;

namespace Raldatec.EP2.Client.XmlMessageSender.SiConfig
{
	public class MemorySiConfigDataProvider : ISiConfigDataProvider
	{
		private readonly Dictionary<string, List<XElement>> configDataObjects
			= new Dictionary<string, List<XElement>>(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// The list returned is the stored one itself, so later adds for that name show up in it.
		/// </summary>
		public IEnumerable<XElement> GetConfigData(XElement configDataRequest)
		{
			// Returns an empty sequence when the request has no ConfDataObj element or the name is unknown.
			var value = configDataRequest.Element(Constants.ep2Namespace + "ConfDataObj")?.Value.ToUpper();
			if (value == null || !this.configDataObjects.ContainsKey(value))
				return Enumerable.Empty<XElement>();
			else
				return this.configDataObjects[value];
		}

		public void AddConfigDataObjects(string configDataObject, IEnumerable<XElement> configDataObjectNodes)
		{
			// A repeated name appends to its list, while a new name stores a copy of the nodes
			// made by ToList.
			if (this.configDataObjects.ContainsKey(configDataObject))
				this.configDataObjects[configDataObject].AddRange(configDataObjectNodes);
			else
				this.configDataObjects.Add(configDataObject, configDataObjectNodes.ToList());
		}

		public void AddConfigDataObject(string configDataObject, XElement configDataObjectNode)
		{
			AddConfigDataObjects(configDataObject, new XElement[] { configDataObjectNode });
		}
	}
}
