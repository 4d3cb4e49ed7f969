/*
 * Puts a fixed PMS id in place of a missing one, and maps that same value back to null.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Converter
{
	public static class PmsIdConverter
	{
		public static long? ConvertToEp2Model(long? pmsId)
		{
			return pmsId ?? (long?)6000000011;
		}

		public static long? ConvertToDomainModel(long? pmsId)
		{
			return pmsId == 6000000011 ? null : pmsId;
		}
	}
}
