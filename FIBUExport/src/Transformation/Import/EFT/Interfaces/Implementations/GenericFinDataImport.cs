/*
 * Loads a financial-data file whose root element is itself the message and passes just that root
 * to ParserUtils.ParseEp2RafRsp.
 */
using System.Collections.Generic;
using FIBUExport.Configuration;
using System.Xml.Linq;

namespace FIBUExport.Transformation.Import.EFT.Interfaces.Implementations
{
  public class GenericFinDataImport : IEftImportFinData
  {
    public List<Reimbursement> Import(
      string filename,
      out long firstExportSeq,
      out long lastExportSeq)
    {
      // Navigating via object model
      XElement rootElement = XDocument.Load(filename, LoadOptions.None).Root;
      XNamespace nsRoot = rootElement.Name.Namespace;
      // Outside RAF mode the ep2 namespace stays empty, so rafrsp and its children are matched as
      // unqualified names; in RAF mode they must be in the ep2 namespace.
      XNamespace nsEp2 = string.Empty;
      if (FibuSyncConfiguration.Instance.Settings.IsRAF)
      {
        nsEp2 = "http://www.eftpos2000.ch";
      }
      List<XElement> msgElements = new List<XElement> { rootElement };

      return ParserUtils.ParseEp2RafRsp(filename, nsRoot, nsEp2, msgElements,
        out firstExportSeq, out lastExportSeq);
    }
  }
}
