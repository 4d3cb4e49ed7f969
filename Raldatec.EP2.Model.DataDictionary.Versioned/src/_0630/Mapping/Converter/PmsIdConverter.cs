/*
 * Round-trips null through the fixed value 6000000011: outbound null becomes that value, and
 * inbound that value becomes null again.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Converter
{
    public static class PmsIdConverter
    {
        public static long? ConvertToEp2Model(this long? pmsId)
        {
            return pmsId ?? 6_000_000_011L;
        }

        public static long? ConvertToDomainModel(this long? pmsId)
        {
            return pmsId == 6_000_000_011L ? null : pmsId;
        }
    }
}
