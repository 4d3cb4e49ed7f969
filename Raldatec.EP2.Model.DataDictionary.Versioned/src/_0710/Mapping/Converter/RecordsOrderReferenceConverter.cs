using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Converter
{
    /// <summary>
    /// Class RecordsOrderReferenceConverter.
    /// </summary>
    public class RecordsOrderReferenceConverter : ITypeConverter<DataDictionary.Versioned._0710.Container.RecordOrderReference, List<RecordOrderReference>>,
        ITypeConverter<List<RecordOrderReference>, DataDictionary.Versioned._0710.Container.RecordOrderReference>
    {
        /// <summary>
        /// Performs conversion from source to destination type
        /// </summary>
        /// <param name="source">Source object</param>
        /// <param name="destination">Destination object</param>
        /// <param name="context">Resolution context</param>
        /// <returns>Destination object</returns>
        public List<RecordOrderReference> Convert(DataDictionary.Versioned._0710.Container.RecordOrderReference source, List<RecordOrderReference> destination, ResolutionContext context)
        {
            // A null source gives a null list rather than an empty one, so callers can tell an
            // absent reference from a present one.
            if (source == null)
            {
                return null;
            }

            // The versioned message carries exactly one order reference, so it always becomes a
            // list of one element.
            return new List<RecordOrderReference> { context.Mapper.Map<RecordOrderReference>(source) };
        }

        /// <summary>
        /// Performs conversion from source to destination type
        /// </summary>
        /// <param name="source">Source object</param>
        /// <param name="destination">Destination object</param>
        /// <param name="context">Resolution context</param>
        /// <returns>Destination object</returns>
        public DataDictionary.Versioned._0710.Container.RecordOrderReference Convert(List<RecordOrderReference> source, DataDictionary.Versioned._0710.Container.RecordOrderReference destination, ResolutionContext context)
        {
            // A null list maps back to no reference at all.
            if (source == null)
            {
                return null;
            }

            // Only the first reference survives; any further entries are dropped. An empty list
            // passes null to the mapper.
            return context.Mapper.Map<DataDictionary.Versioned._0710.Container.RecordOrderReference>(source.FirstOrDefault());
        }
    }
}
