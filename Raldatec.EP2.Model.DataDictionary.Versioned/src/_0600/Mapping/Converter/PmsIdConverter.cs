/*
 * Replaces a null PMS id with a default value when converting to the EP2 model, and turns that
 * default back into null in the reverse direction, so a missing id round-trips.
 */
using System;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Converter
{
    public static class PmsIdConverter
    {
        private const long DefaultPmsIdInDomainModel = 6000000011;

        public static long? ConvertToEp2Model(long? pmsId)
        {
            return pmsId ?? DefaultPmsIdInDomainModel;
        }

        public static long? ConvertToDomainModel(long? pmsId)
        {
            if (pmsId == DefaultPmsIdInDomainModel)
            {
                return null;
            }

            return pmsId;
        }
    }
}
