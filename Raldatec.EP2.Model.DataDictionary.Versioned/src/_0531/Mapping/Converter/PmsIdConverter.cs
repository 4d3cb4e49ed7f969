/*
 * Substitutes a fixed dummy terminal range for a missing PMS ID when converting to the EP2 model,
 * and turns that value back into null when converting to the domain model.
 */
using System;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Converter
{
    public static class PmsIdConverter
    {
        private const long DummyTerminalRange = 6000000011L;

        public static long? ConvertToEp2Model(long? pmsId)
        {
            var dummyRange = DummyTerminalRange;
            return pmsId ?? dummyRange;
        }

        public static long? ConvertToDomainModel(long? pmsId)
        {
            var dummyRange = DummyTerminalRange;
            return pmsId == dummyRange ? null : pmsId;
        }
    }
}
