using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
    /// <summary>
    /// The mapping between the unversioned <see cref="Unversioned.Container.RemoveConfigData"/> and the v0600 <see cref="Container.RemoveConfigData"/> container.
    /// </summary>
    public static class RemoveConfigDataMapping
    {
        /// <summary>
        /// Adds the mapping to the <see cref="MapperConfigurationExpression"/>.
        /// </summary>
        /// <param name="mapperCfg">A reference to the mapper configuration.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Versioned to unversioned needs no overrides: every unversioned member has a
            // same-named source in v0600.
            mapperCfg.CreateMap<Model.DataDictionary.Versioned._0600.Container.RemoveConfigData, Model.DataDictionary.Unversioned.Container.RemoveConfigData>();

            // ParentContainer and Ep2Extensions exist only on the v0600 container, so they are
            // ignored rather than left unmapped; anything needed in them must be set after
            // mapping.
            mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Container.RemoveConfigData, Model.DataDictionary.Versioned._0600.Container.RemoveConfigData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
