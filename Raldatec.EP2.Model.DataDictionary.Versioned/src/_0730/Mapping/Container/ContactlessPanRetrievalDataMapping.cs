using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    /// <summary>
    /// Pairs the 0730 contactless PAN retrieval data with its neutral counterpart in both
    /// directions.
    /// </summary>
    public static class ContactlessPanRetrievalDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Forward map relies on name matching; any new neutral member needs a same-named 0730
            // source or an explicit ignore.
            mapperCfg.CreateMap<_0730.Container.ContactlessPanRetrievalData, Unversioned.Container.ContactlessPanRetrievalData>();

            // Reverse map:
            // - Map Ep2Extensions and ParentContainer to null because these properties are not set in the source
            mapperCfg.CreateMap<Unversioned.Container.ContactlessPanRetrievalData, _0730.Container.ContactlessPanRetrievalData>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
