/*
 * Selects the CSV column layout that the Sage posting writer emits.
 */
using FIBUExport.Resources;

namespace FIBUExport.Transformation.Export.SesamSage50CSVExport 
{
	public enum SageVersionCSV
	{
		V40,
		V47
	}
}
