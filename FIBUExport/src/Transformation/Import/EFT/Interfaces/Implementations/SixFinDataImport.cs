/*
 * Reads an export-data XML file whose root carries the export sequence range as attributes. Each
 * reimbursement child becomes a Reimbursement, optionally filtered by the configured accounting
 * period.
 */
using System.Collections.Generic;
using System.Xml;
using FIBUExport.Configuration;

namespace FIBUExport.Transformation.Import.EFT.Interfaces.Implementations
{
  public class SixFinDataImport : IEftImportFinData
  {
    #region IEftImportFinData Members

    public List<Reimbursement> Import(string filename, out long firstExportSeq, out long lastExportSeq)
    {
      List<Reimbursement> reimbursements = new List<Reimbursement>();
      XmlDocument doc = new XmlDocument();
      doc.Load(filename);
      // Both attributes are required: a missing one causes a NullReferenceException, and a
      // non-numeric value a FormatException.
      firstExportSeq = long.Parse(doc.DocumentElement.Attributes["FirstExportSeq"].Value);
      lastExportSeq = long.Parse(doc.DocumentElement.Attributes["LastExportSeq"].Value);
      string accountingPeriods = FibuSyncConfiguration.Instance.Settings.NKTUAccountingPeriod;
      XmlNodeList xmlNodeLists = doc.DocumentElement.SelectNodes("reimbursement");
      foreach (XmlNode xmlNode in xmlNodeLists)
      {
        Reimbursement reimbursement = new Reimbursement(xmlNode);

        // An empty or null NKTUAccountingPeriod setting keeps every reimbursement; otherwise only
        // those whose AccountingPeriod equals it exactly are kept, e.g. a setting of 2 drops
        // entries with period 3.
        if (!string.IsNullOrEmpty(accountingPeriods) &&
            reimbursement.AccountingPeriod != accountingPeriods)
          continue;

        reimbursements.Add(reimbursement);
      }
      return reimbursements;
    }
    #endregion
  }
}
