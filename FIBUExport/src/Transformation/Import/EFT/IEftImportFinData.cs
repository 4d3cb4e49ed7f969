using System.Collections.Generic;

namespace FIBUExport.Transformation.Import.EFT
{
  /// <summary>
  /// Reads an EFT settlement file of one format; ParserUtils.GetFinDataParser picks the format.
  /// </summary>
  public interface IEftImportFinData
  {
    List<Reimbursement> Import(string filename, out long firstExportSeq, out long lastExportSeq);
  }
}
