/*
 * A missing PMS id becomes the fixed master id on the way out, and that id turns back into null
 * coming in, so null round-trips.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Converter
{
    public static class PmsIdConverter
    {
        private const long MasterPmsId = 6000000011L;

        public static long? ConvertToEp2Model(long? pmsId)
        {
            return pmsId ?? MasterPmsId;
        }

        public static long? ConvertToDomainModel(long? pmsId)
        {
            return pmsId == MasterPmsId ? null : pmsId;
        }
    }
}
