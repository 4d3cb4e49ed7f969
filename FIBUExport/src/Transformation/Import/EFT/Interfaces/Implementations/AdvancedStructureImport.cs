/*
 * Builds the merchant structure from an XML file: each Merchant element under the root becomes one
 * CPBranch with its terminals, and branches are grouped under CPCentral objects keyed by the first
 * eight characters of the merchant id. Container elements (Merchant, SetOfTrm, Trm, Active) are
 * looked up in the root's own namespace, while the data elements (MctID, MctNameLoc and its
 * children, TrmID) are looked up in the ep2 namespace. A file that places any of them in the other
 * namespace yields a null element and a NullReferenceException.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using Raldatec.EFTConnect;
using FIBUExport.Configuration;
using FIBUExport.Configuration.OrganizationFolder;

namespace FIBUExport.Transformation.Import.EFT.Interfaces.Implementations
{
  public class AdvancedStructureImport : IEftImportStructure
  {
    #region IEftImportStructure Members

    public List<CPBranch> Import(string filename, EndpointPMS pmsEndpoint)
    {
      // Navigating via object model
      XElement rootElement = XDocument.Load(filename, LoadOptions.None).Root;
      XNamespace nsRoot = rootElement.Name.Namespace;
      XNamespace nsEp2 = "http://www.eftpos2000.ch";
      if (nsEp2.NamespaceName.Length == 0)
      {
        throw new Exception(string.Format("No ep2 message element found in file '{0}'", filename));
      }

      Dictionary<string, CPCentral> centrals = new Dictionary<string, CPCentral>();
      List<CPBranch> cpBranches = new List<CPBranch>();

      foreach (XElement merchantElem in rootElement.Elements(nsRoot + "Merchant"))
      {
        string mctId = merchantElem.Element(nsEp2 + "MctID").Value;
        // Merchants whose ids share the same eight-character prefix reuse one CPCentral from the
        // dictionary, e.g. ids 12345678001 and 12345678002 both map to central 12345678; an id
        // shorter than eight characters makes Substring throw.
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

        var madNamingEle = merchantElem.Element(nsEp2 + "MctNameLoc");
        string branchId = mctId;
        string commonName = madNamingEle.Element(nsEp2 + "MctCompName").Value;
        string street = madNamingEle.Element(nsEp2 + "MctStreetName").Value;
        string postalCode = madNamingEle.Element(nsEp2 + "MctPC").Value;
        string city = madNamingEle.Element(nsEp2 + "MctCity").Value;

        string addInfo = madNamingEle.Element(nsEp2 + "MctAddInfo").Value;
        string country = madNamingEle.Element(nsEp2 + "MctCntryCode").Value;

        // The merchant id is passed as both the merchant id and the branch id, and every branch
        // starts in state NEW.
        CPBranch branch = new CPBranch(central, mctId, branchId, commonName, street, postalCode, city, CPState.NEW, 0) { AddInfo = addInfo};

        List<CPTerminal> terminals = new List<CPTerminal>();
        var mctParams = merchantElem.Element(nsRoot + "SetOfTrm");
        foreach (var trmParamsAccEle in mctParams.Elements(nsRoot + "Trm"))
        {
          string trmId = trmParamsAccEle.Element(nsEp2 + "TrmID").Value;
          // bool.Parse accepts only true or false in any letter case: an active terminal is marked
          // MOD, an inactive one DEL, and any other text throws a FormatException.
          CPState trmState = (bool.Parse(trmParamsAccEle.Element(nsRoot + "Active").Value)) ?
                   CPState.MOD : CPState.DEL;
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
