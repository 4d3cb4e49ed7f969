namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Converter
{
    /// <summary>
    /// This class converts VU/PMS_IDs between the EP2/PMS and the EP2 model.
    /// </summary>
    public static class PmsIdConverter
    {
        /// <summary>
        /// Converts a VU/PMS_ID from the EP2/PMS to its corresponding EP2 Model representation. 
        /// </summary>
        /// <param name="pmsId">The VU/PMS_ID that should be converted.</param>
        /// <remarks>
        /// A null value will be replaced with 6000000011.
        /// Any other value will remain unchanged.
        /// </remarks>
        /// <returns>The appropriate EP2 Model representation of the VU/PMS_ID.</returns>
        public static long? ConvertToEp2Model(long? pmsId)
        {
            return pmsId ?? 6000000011;
        }

        /// <summary>
        /// Converts a VU/PMS_ID from the EP2 Model to its corresponding EP2/PMS representation. 
        /// </summary>
        /// <param name="pmsId">The VU/PMS_ID that should be converted.</param>
        /// <remarks>
        /// A null value will remain null.
        /// A value 6000000011 will be replaced with null.
        /// Any other value will remain unchanged.
        /// </remarks>
        /// <returns>The appropriate EP2/PMS representation of the VU/PMS_ID.</returns>
        public static long? ConvertToDomainModel(long? pmsId)
        {
            // Comparing a null long? with the constant is false, so null passes through as null.
            return pmsId == 6000000011 ? null : pmsId;
        }
    }
}
