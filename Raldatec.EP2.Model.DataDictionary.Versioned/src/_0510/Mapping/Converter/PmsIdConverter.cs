/*
 * Replaces a missing PMS ID with a fixed sentinel for the message model, and turns that sentinel
 * back into null for the domain model.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Converter
{
    public static class PmsIdConverter
    {
        private const long PmsIdNotPresent = 6000000011L;

        public static long? ConvertToEp2Model(long? pmsId)
        {
            return pmsId ?? PmsIdNotPresent;
        }

        public static long? ConvertToDomainModel(long? pmsId)
        {
            if (pmsId == PmsIdNotPresent)
            {
                return null;
            }

            return pmsId;
        }
    }
}
