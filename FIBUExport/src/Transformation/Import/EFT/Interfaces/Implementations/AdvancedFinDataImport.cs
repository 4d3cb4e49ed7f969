/*
 * Loads a financial-data XML file whose root contains ep2 message elements and passes those
 * messages to ParserUtils.ParseEp2RafRsp, which builds the reimbursements and reports the first
 * and last export sequence.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace FIBUExport.Transformation.Import.EFT.Interfaces.Implementations
{
  public class AdvancedFinDataImport : IEftImportFinData
  {
    public List<Reimbursement> Import(
      string filename,
      out long firstExportSeq,
      out long lastExportSeq)
    {
      // Navigating via object model
      XElement rootElement = XDocument.Load(filename, LoadOptions.None).Root;
      XNamespace nsRoot = rootElement.Name.Namespace;
      XNamespace nsEp2 = "http://www.eftpos2000.ch";
      if (nsEp2.NamespaceName.Length == 0)
      {
        throw new System.Exception(string.Format("No ep2 message element found in file '{0}'", filename));
      }
      // Only message elements in the ep2 namespace that are direct children of the root are passed
      // on; messages in another namespace or deeper in the tree are ignored.
      IEnumerable<XElement> msgElements = rootElement.Elements(nsEp2 + "message");

      return ParserUtils.ParseEp2RafRsp(filename, nsRoot, nsEp2, msgElements,
        out firstExportSeq, out lastExportSeq);
    }
  }
}
