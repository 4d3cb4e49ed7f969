/*
 * Builds the merchant structure from an XML file with plain, unqualified element names, using
 * XPath over an XmlDocument. Each cfgdatantf child of the root becomes one CPBranch with its
 * address, country and terminals. Branches share a CPCentral when the first eight characters of
 * their MctID match. It follows the same steps as AdvancedStructureImport but reads the country
 * from MctCntry and stores it on the branch.
 */
using System.Xml;
using System.Collections.Generic;
using Raldatec.EFTConnect;
using FIBUExport.Configuration;
using FIBUExport.Configuration.OrganizationFolder;

namespace FIBUExport.Transformation.Import.EFT.Interfaces.Implementations
{
  public class GenericStructureImport : IEftImportStructure
  {
    #region IEftImportStructure Members

    public List<CPBranch> Import(string filename, EndpointPMS pmsEndpoint)
    {
      XmlDocument doc = new XmlDocument();
      doc.Load(filename);

      Dictionary<string, CPCentral> centrals = new Dictionary<string, CPCentral>();
      List<CPBranch> cpBranches = new List<CPBranch>();

      // A relative path in SelectNodes finds only direct children of the root. If MctNameLoc or
      // one of its name elements is missing, SelectSingleNode returns null and the following
      // InnerText access throws.
      XmlNodeList vuBranches = doc.DocumentElement.SelectNodes("cfgdatantf");
      foreach (XmlNode vuBranch in vuBranches)
      {
        string mctId = vuBranch.SelectSingleNode("MctID").InnerText;
        string centralId = mctId.Substring(0, 8);
        CPCentral central;
        if (centrals.ContainsKey(centralId))
        {
          central = centrals[centralId];
        }
        else
        {
          central = new CPCentral(pmsEndpoint, centralId);
          centrals.Add(centralId, central);
        }

        var madNamingEle = vuBranch.SelectSingleNode("ad/MctNameLoc");
        string branchId = mctId;
        string commonName = madNamingEle.SelectSingleNode("MctCompName").InnerText;
        string street = madNamingEle.SelectSingleNode("MctStreetName").InnerText;
        string postalCode = madNamingEle.SelectSingleNode("MctPC").InnerText;
        string city = madNamingEle.SelectSingleNode("MctCity").InnerText;
        string addInfo = madNamingEle.SelectSingleNode("MctAddInfo").InnerText;
        string country = madNamingEle.SelectSingleNode("MctCntry").InnerText;
        CPBranch branch = new CPBranch(central, mctId, branchId, commonName, street, postalCode, city, CPState.NEW, 0) { AddInfo = addInfo, Country=country };

        // Terminals come from tcd/Trm, and each needs Id and Active children: Active true gives
        // MOD, false gives DEL, and any other text makes bool.Parse throw.
        XmlNodeList trmParamsAccIds = vuBranch.SelectNodes("tcd/Trm");
        List<CPTerminal> terminals = new List<CPTerminal>();
        foreach (XmlNode trmParamsAccEle in trmParamsAccIds)
        {
          string trmId = trmParamsAccEle.SelectSingleNode("Id").InnerText;
          CPState trmState = (bool.Parse(trmParamsAccEle.SelectSingleNode("Active").InnerText)) ? CPState.MOD : CPState.DEL;
          terminals.Add(new CPTerminal(branch, trmState, trmId));
        }
        branch.Terminals = terminals.ToArray();

        cpBranches.Add(branch);
      }

      return cpBranches;
    }

    #endregion
  }
}
