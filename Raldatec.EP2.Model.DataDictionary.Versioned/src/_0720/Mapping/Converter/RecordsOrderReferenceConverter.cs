/*
 * Converts in both directions between one versioned RecordOrderReference and a list of unversioned
 * ones. Each element goes through the mapper from the resolution context, so maps between the two
 * RecordOrderReference types must be registered in the same configuration.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Converter
{
    public class RecordsOrderReferenceConverter : ITypeConverter<RecordOrderReference, List<Unversioned.Container.RecordOrderReference>>,
        ITypeConverter<List<Unversioned.Container.RecordOrderReference>, RecordOrderReference>
    {
        public List<Unversioned.Container.RecordOrderReference> Convert(RecordOrderReference source, List<Unversioned.Container.RecordOrderReference> destination, ResolutionContext context)
        {
            if (source == null)
            {
                return null;
            }

            // The single source becomes a one-element list.
            return new List<Unversioned.Container.RecordOrderReference>()
            {
                context.Mapper.Map<Unversioned.Container.RecordOrderReference>(source)
            };
        }

        public RecordOrderReference Convert(List<Unversioned.Container.RecordOrderReference> source, RecordOrderReference destination, ResolutionContext context)
        {
            if (source == null)
            {
                return null;
            }

            // Only the first element is mapped and any further ones are dropped; an empty list
            // passes null to the mapper.
            return context.Mapper.Map<RecordOrderReference>(source.FirstOrDefault());
        }
    }
}
