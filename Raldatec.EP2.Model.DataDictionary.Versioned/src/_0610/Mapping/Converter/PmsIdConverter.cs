/*
 * Replaces a null PMS id with a fixed constant toward the EP2 model and reverses that on the way
 * back.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Converter
{
    public static class PmsIdConverter
    {
        private const long EpsilonPmsNotNull = 6000000011L;

        public static long? ConvertToEp2Model(long? pmsId) => pmsId ?? EpsilonPmsNotNull;

        public static long? ConvertToDomainModel(long? pmsId) => pmsId == EpsilonPmsNotNull ? null : pmsId;
    }
}
