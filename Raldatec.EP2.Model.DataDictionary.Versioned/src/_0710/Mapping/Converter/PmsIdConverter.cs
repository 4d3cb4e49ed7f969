using System;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Converter
{
    /// <summary>
    /// PMS Converter
    /// </summary>
    public static class PmsIdConverter
    {
        /// <summary>
        /// Converts to ep2 model.
        /// </summary>
        /// <param name="pmsId">pmdId</param>
        /// <returns>pmdId as long</returns>
        public static long? ConvertToEp2Model(long? pmsId)
        {
            // A missing id is replaced with the reserved health-check system id when writing the
            // protocol model.
            return pmsId ?? 6000000011L;
        }

        /// <summary>
        /// Converts to domain model.
        /// </summary>
        /// <param name="pmsId">The pms ID.</param>
        /// <returns>long.</returns>
        public static long? ConvertToDomainModel(long? pmsId)
        {
            // The reserved id is turned back into null, so the default does not leak into the
            // domain model. This also means a real id equal to it cannot be told apart.
            return pmsId == 6000000011L ? (long?)null : pmsId;
        }
    }
}
