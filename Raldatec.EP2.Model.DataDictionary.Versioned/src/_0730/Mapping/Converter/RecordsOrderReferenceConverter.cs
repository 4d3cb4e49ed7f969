/*
 * Converts between one versioned RecordOrderReference and a list of unversioned ones. Each element
 * goes through context.Mapper, so the element maps must be registered in the same configuration. A
 * null input gives null in both directions.
 */
using System.Collections.Generic;
using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Converter
{
    public class RecordsOrderReferenceConverter : ITypeConverter<RecordOrderReference, List<Unversioned.Container.RecordOrderReference>>, ITypeConverter<List<Unversioned.Container.RecordOrderReference>, RecordOrderReference>
    {
        public List<Unversioned.Container.RecordOrderReference> Convert(RecordOrderReference source, List<Unversioned.Container.RecordOrderReference> destination, ResolutionContext context)
        {
            if (source == null)
                return null;

            return new List<Unversioned.Container.RecordOrderReference>()
            {
                context.Mapper.Map<Unversioned.Container.RecordOrderReference>(source)
            };
        }

        /// <summary>
        /// Only the first list entry is mapped and the rest are dropped. An empty list passes null
        /// to the mapper.
        /// </summary>
        public RecordOrderReference Convert(List<Unversioned.Container.RecordOrderReference> source, RecordOrderReference destination, ResolutionContext context)
        {
            if (source == null)
                return null;

            return context.Mapper.Map<RecordOrderReference>(source.FirstOrDefault());
        }
    }
}
