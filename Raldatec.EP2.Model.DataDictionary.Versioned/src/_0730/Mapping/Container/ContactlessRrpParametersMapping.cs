using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    /// <summary>
    /// Pairs the 0730 contactless RRP parameters with their neutral counterpart in both directions.
    /// </summary>
    public static class ContactlessRrpParametersMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Name-matched forward map; the reverse direction leaves the protocol bookkeeping
            // members unset.
            mapperCfg.CreateMap<_0730.Container.ContactlessRrpParameters, Unversioned.Container.ContactlessRrpParameters>();

            // Reverse map:
            // - Map Ep2Extensions and ParentContainer to null because these properties are not set in the source
            mapperCfg.CreateMap<Unversioned.Container.ContactlessRrpParameters, _0730.Container.ContactlessRrpParameters>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
