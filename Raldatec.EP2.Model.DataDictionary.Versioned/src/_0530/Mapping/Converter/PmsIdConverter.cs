/*
 * Puts a fixed PMS id in place of null when mapping into the EP2 model, and turns that same id
 * back into null when mapping out to the domain.
 */
using System;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Converter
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
