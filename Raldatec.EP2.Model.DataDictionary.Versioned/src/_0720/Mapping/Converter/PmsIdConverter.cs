/*
 * Swaps null and the fixed value 6000000011: ConvertToEp2Model turns a missing ID into it, and
 * ConvertToDomainModel turns it back into null, leaving other values unchanged.
 */
using System;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Converter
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
