/*
 * Replaces a null PMS ID with the fixed value 6000000011 when converting to the EP2 model, and
 * turns that value back into null when converting to the domain model.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Converter
{
    public static class PmsIdConverter
    {
        public static long? ConvertToEp2Model(long? pmsId)
        {
            return pmsId ?? 6000000011L;
        }

        public static long? ConvertToDomainModel(long? pmsId)
        {
            // Any ID equal to 6000000011 comes back as null, even if it was a real value at the
            // start.
            return pmsId == 6000000011L ? null : pmsId;
        }
    }
}
