/*
 * Replaces a null PMS id with a fixed constant for the EP2 model and maps that constant back to
 * null.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Converter
{
	public static class PmsIdConverter
	{
		public static long? ConvertToEp2Model(long? pmsId)
		{
			return pmsId ?? 6000000011L;
		}

		public static long? ConvertToDomainModel(long? pmsId)
		{
			return pmsId == 6000000011L ? null : pmsId;
		}
	}
}
