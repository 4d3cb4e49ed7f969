using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Raldatec.EFTConnect
{
	class Common
	{
		/// <summary>
		/// parses the returning string, holding the UniqueID by returning the value of 'UniqueID' element; 
		/// or the input data if data is not in XML format (ca 4.17 EFTServer)
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public static string ParseUniqueID(string data)
		{
			XDocument xDocument;
			try
			{
				xDocument = XDocument.Parse(data.Trim());
			}
			catch (XmlException)
			{
				return data.Trim();
			}

			if (xDocument.Root == null)
			{
				return null;
			}

			XNamespace ns = xDocument.Root.Name.Namespace;
			XElement el = xDocument.Root.Element(ns + "UniqueID");
			if (el == null)
			{
				return string.Empty;
			}

			return el.Value;
		}

		/// <summary>
		/// parses the sequence numbers from the message data, checking all values to be equal; returns the xml descriptor corresponding to the received data
		/// </summary>
		/// <param name="xmlData"></param>
		/// <param name="singleMerchantId"></param>
		/// <param name="requestedSeqNo"></param>
        /// <param name="startSeqNo"></param>
		/// <param name="endSeqNo"></param>
		/// <returns></returns>
		public static XDocument ParseSeqNumbersForRAF(string xmlData, bool singleMerchantId, long requestedSeqNo, out long startSeqNo, out long endSeqNo)
		{
			startSeqNo = -1;
			endSeqNo = -1;

			xmlData = xmlData.Replace("TKC:", string.Empty);

			XDocument xDocument = XDocument.Parse(xmlData);
			if (xDocument.Root == null)
			{
				return xDocument;
			}

			XNamespace xNs = xDocument.Root.Name.Namespace;

			XNamespace defaultNs = string.Empty;
			XContainer xContainer = xDocument;
			if (xNs.NamespaceName.Length > 0)
			{
				defaultNs = "http://www.eftpos2000.ch";
				xContainer = xDocument.Root;
			}

			List<XElement> msgElements = xContainer.Elements(defaultNs + "message").Elements(defaultNs + "rafrsp").ToList();
			if (msgElements.Count > 0)
			{
                string mctId = null;
				List<long> seqNoList = new List<long>();
				foreach (var el in msgElements)
				{
					long seqNo = long.Parse(el.Attribute(xNs + "ExportSeq").Value);
					if (seqNoList.Contains(seqNo))
					{
						throw new ApplicationException(string.Format("Sequenc number {0} exists multiple times.", seqNo));
					}

					seqNoList.Add(seqNo);

					if (singleMerchantId)
					{
                        string rootMctId = el.Element(defaultNs + "RAFHead").Element(defaultNs + "MctID").Value.Remove(8);
						if (mctId == null)
						{
                            mctId = rootMctId;
						}

                        if (mctId != rootMctId)
						{
                            throw new ApplicationException(string.Format("Multiple root merchant IDs are not allowed: {0}, {1}", mctId, rootMctId));
						}
					}
				}

				seqNoList.Sort();
				startSeqNo = seqNoList.First();
				endSeqNo = seqNoList.Last();

				if (requestedSeqNo != startSeqNo)
				{
                    throw new ApplicationException(string.Format("The received start sequence number is not equal to the requested. Requested: {0}; Received: {1}", requestedSeqNo, startSeqNo));
				}
			}

			return xDocument;
		}

		/// <summary>
		/// consolidates the financial files into one xml document
		/// </summary>
		/// <param name="receivedFiles"></param>
		/// <returns></returns>
		public static XmlDocument ConsolidateFinancialFilesForRAF(IList<string> receivedFiles)
		{
			// load the first result
			var consolidateDocument = new XmlDocument();
			consolidateDocument.Load(receivedFiles.First());

			XmlElement messageHeaderElement = consolidateDocument.DocumentElement;

			for (int i = 1; i < receivedFiles.Count; ++i)
			{
				XmlDocument d = new XmlDocument();
				d.Load(receivedFiles[i]);

				// consolidate
				foreach (XmlNode xmlNode in d.DocumentElement.ChildNodes)
				{
					XmlNode consolidateNode = consolidateDocument.ImportNode(xmlNode, true);
					messageHeaderElement.AppendChild(consolidateNode);
				}
			}

			return consolidateDocument;
		}
	}
}
