/*
 * Reads an export-structure XML file of cpcentral elements containing cpbranch elements, with all
 * data held in attributes, and returns the branches as one flat list. Each cpcentral produces one
 * new CPCentral that its branches reference, and no terminals are read.
 */
using System.Xml;
using System.Collections.Generic;
using FIBUExport.Configuration.OrganizationFolder;
using Raldatec.EFTConnect;
using FIBUExport.Configuration;

namespace FIBUExport.Transformation.Import.EFT.Interfaces.Implementations
{
  public class SixStructureImport : IEftImportStructure
  {
    public List<CPBranch> Import(string filename, EndpointPMS pmsEndpoint)
    {
      XmlDocument doc = new XmlDocument();
      doc.Load(filename);
      List<CPBranch> cpBranches = new List<CPBranch>();

      XmlNodeList cpCentrals = doc.DocumentElement.SelectNodes("cpcentral");
      foreach (XmlNode cpCentral in cpCentrals)
      {
        // A second cpcentral with the same CentralId creates a separate CPCentral object; it does
        // not reuse the first.
        string centralId = cpCentral.Attributes["CentralId"].Value;
        CPCentral central = new CPCentral(pmsEndpoint, centralId);

        XmlNodeList cpBranchs = cpCentral.SelectNodes("cpbranch");
        foreach (XmlNode cpBranch in cpBranchs)
        {
          string branchId = cpBranch.Attributes["BranchId"].Value;
          string locationId = cpBranch.Attributes["LocationId"].Value;
          string commonName = cpBranch.Attributes["CommonName"].Value;
          string street = cpBranch.Attributes["Street"].Value;
          string postalCode = cpBranch.Attributes["PostalCode"].Value;
          string city = cpBranch.Attributes["City"].Value;
          // Here BranchId and LocationId come from separate attributes. Every branch starts as
          // NEW, and a missing attribute throws when its Value is read.
          CPBranch branch = new CPBranch(central, branchId, locationId, commonName, street, postalCode, city, CPState.NEW, 0);
          cpBranches.Add(branch);
        }
      }

      return cpBranches;
    }
  }
}
