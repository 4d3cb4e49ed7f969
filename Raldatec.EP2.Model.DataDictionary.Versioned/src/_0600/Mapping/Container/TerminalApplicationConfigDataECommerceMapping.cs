using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
    /// <summary>
    /// The mapping between the unversioned <see cref="Unversioned.Container.TerminalApplicationConfigDataECommerce"/> and the v0600 <see cref="Container.TerminalApplicationConfigDataECommerce"/> container.
    /// </summary>
    public class TerminalApplicationConfigDataECommerceMapping
    {
        /// <summary>
        /// Adds the mapping to the <see cref="MapperConfigurationExpression"/>.
        /// </summary>
        /// <param name="mapperCfg">A reference to the mapper configuration.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // InstallmentCapability exists only on the unversioned container, so it stays at its
            // default when reading v0600 data instead of failing configuration validation.
            mapperCfg.CreateMap<Model.DataDictionary.Versioned._0600.Container.TerminalApplicationConfigDataECommerce, Model.DataDictionary.Unversioned.Container.TerminalApplicationConfigDataECommerce>()
                .ForMember(x => x.InstallmentCapability, opt => opt.Ignore());

            // Ep2Extensions and ParentContainer have no unversioned source; ignoring them keeps
            // the map valid, and a caller must fill them separately if required.
            mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Container.TerminalApplicationConfigDataECommerce, Model.DataDictionary.Versioned._0600.Container.TerminalApplicationConfigDataECommerce>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
