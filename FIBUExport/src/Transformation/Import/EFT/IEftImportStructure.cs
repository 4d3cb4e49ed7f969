using System.Collections.Generic;
using Raldatec.EFTConnect;
using FIBUExport.Configuration.OrganizationFolder;

namespace FIBUExport.Transformation.Import.EFT
{
  /// <summary>
  /// Reads a merchant structure file of one format; ParserUtils.GetStructureParser picks the
  /// format.
  /// </summary>
  public interface IEftImportStructure
  {
    List<CPBranch> Import(string filename, EndpointPMS pmsEndpoint);
  }
}
