/*
 * Chooses the importer for an EFT XML file and holds the shared parser for ep2 reconciliation
 * responses. GetFinDataParser and GetStructureParser scan the file once to pick an importer, and
 * the caller then runs that importer's Import. The ep2-based financial importers delegate to
 * ParseEp2RafRsp, which turns rafrsp elements into Reimbursement objects grouped by payment date.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EFTConnect;
using FIBUExport.Configuration;
using FIBUExport.Configuration.Export.CSV;
using FIBUExport.Configuration.OrganizationFolder;

namespace FIBUExport.Transformation.Import.EFT
{
  public class ParserUtils
  {
    /// <summary>
    /// Streams through the XML and decides on the first element whose local name is export-data,
    /// message or FinancialData, ignoring namespaces. Elements with other names are skipped, so a
    /// matching name nested below an unknown root still selects an importer. If no such element
    /// occurs before the end of the file, an exception is thrown.
    /// </summary>
    public static IEftImportFinData GetFinDataParser(string xmlFilename)
    {
      using (StreamReader inputFile = new StreamReader(xmlFilename))
      using (var reader = new System.Xml.XmlTextReader(inputFile))
      {
        while (reader.Read())
        {
          if (reader.NodeType == System.Xml.XmlNodeType.Element)
          {
            switch (reader.LocalName)
            {
              case "export-data":
                return new Interfaces.Implementations.SixFinDataImport();
              case "message":
                return new Interfaces.Implementations.GenericFinDataImport();
              case "FinancialData":
                return new Interfaces.Implementations.AdvancedFinDataImport();
            }
          }
        }
      }
      throw new Exception(string.Format("No appropriate xml parser could be determined for file '{0}'", xmlFilename));
    }

    /// <summary>
    /// Same scan as GetFinDataParser, keyed on export-structure, message and MerchantStructure.
    /// </summary>
    public static IEftImportStructure GetStructureParser(string xmlFilename)
    {
      using (StreamReader inputFile = new StreamReader(xmlFilename))
      using (var reader = new System.Xml.XmlTextReader(inputFile))
      {
        while (reader.Read())
        {
          if (reader.NodeType == System.Xml.XmlNodeType.Element)
          {
            switch (reader.LocalName)
            {
              case "export-structure":
                return new Interfaces.Implementations.SixStructureImport();
              case "message":
                return new Interfaces.Implementations.GenericStructureImport();
              case "MerchantStructure":
                return new Interfaces.Implementations.AdvancedStructureImport();
            }
          }
        }
      }
      throw new Exception(string.Format("No appropriate xml parser could be determined for file '{0}'", xmlFilename));
    }

    /// <summary>
    /// Collects the rafrsp elements that are direct children of the given messages and creates one
    /// Reimbursement per distinct AcqPayDate within each rafrsp. It also returns the lowest and
    /// highest export sequence seen. The endpoint is looked up from the file name once and shared
    /// by every advice.
    /// </summary>
    public static List<Reimbursement> ParseEp2RafRsp(
        string filename,
        XNamespace nsRoot,
        XNamespace nsEp2,
        IEnumerable<XElement> msgElements,
        out long firstExportSeq,
        out long lastExportSeq)
    {
      EndpointPMS pmsEndpont = Raldatec.EFTConnect.Utils.GetEndpointPMS(filename);
      List<Reimbursement> reimbursements = new List<Reimbursement>();
      List<long> exportSequences = new List<long>();

      // Read rafrsp at top-level per file
      foreach (XElement rafRspElement in
          msgElements.Elements(nsEp2 + "rafrsp"))
      {
        XElement rafHeadElement =
            rafRspElement.Element(nsEp2 + "RAFHead");

        // In RAF mode every rafrsp counts as sequence 1; otherwise the ExportSeq attribute in the
        // root namespace is required and parsed as a 64-bit integer.
        long exportSeq = 1L;
        if (!FibuSyncConfiguration.Instance.Settings.IsRAF)
        {
          exportSeq = Int64.Parse(
              rafRspElement.Attribute(nsRoot + "ExportSeq").Value);
        }
        exportSequences.Add(exportSeq);

        // Ensure all EP/2 transmissions are handled together to
        // cover all childnodes at once.
        IEnumerable<XElement> rafDetailElements = rafRspElement.Descendants(nsEp2 + "bdrecdet");
        // Group REC by accounting date
        IEnumerable<IGrouping<string, XElement>> rafGroups =
            from b in rafDetailElements
            where (string)b.Element(nsEp2 + "TrxAccept") != "201"
            where b.Element(nsEp2 + "AcqPayDate") != null
            group b by b.Element(nsEp2 + "AcqPayDate").Value into g
            select g;

        // Each new accounting date: Create Reimbursement by referencing the
        // related advice.
        foreach (var rafGroup in rafGroups)
        {
          // Detail records are gathered from anywhere below the rafrsp. Those with TrxAccept 201
          // or without AcqPayDate are dropped, a record lacking TrxAccept is kept, and the rest
          // are grouped by AcqPayDate. For example, five records across two dates give two advices
          // that share the same RAFHead and export sequence.
          ReconciliationAdvice rec = new ReconciliationAdvice(
              exportSeq,
              pmsEndpont,
              rafHeadElement,
              rafGroup.ToList());
          Reimbursement reimbursement = new Reimbursement(rec);
          reimbursements.Add(reimbursement);
        }
      }

      // Sorting makes first and last the minimum and maximum whatever the file order, e.g.
      // sequences 7, 3, 5 give 3 and 7; with no rafrsp both are 0.
      if (exportSequences.Count > 0)
      {
        exportSequences.Sort();
        firstExportSeq = exportSequences.First();
        lastExportSeq = exportSequences.Last();
      }
      else
      {
        firstExportSeq = 0;
        lastExportSeq = 0;
      }
      return reimbursements;
    }
  }
}
