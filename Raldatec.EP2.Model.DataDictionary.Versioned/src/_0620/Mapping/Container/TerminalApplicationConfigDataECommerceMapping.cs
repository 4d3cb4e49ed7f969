/*
 * Registers both directions of the AutoMapper map for the e-commerce terminal application config
 * data. In each direction, members that the target has and the source does not fill are ignored,
 * and the rest map by name.
 */
using UnversionedConatiner = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public class TerminalApplicationConfigDataECommerceMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // Versioned to unversioned: InstallmentCapability on the unversioned object is left at
            // its initial value, not taken from the source.
            mapperCfg
                .CreateMap<VersionedContainer.TerminalApplicationConfigDataECommerce, UnversionedConatiner.TerminalApplicationConfigDataECommerce>()
                .ForMember(x => x.InstallmentCapability, opt => opt.Ignore());

            // Unversioned to versioned: Ep2Extensions and ParentContainer are not copied and keep
            // their initial values on the new versioned object.
            mapperCfg
                .CreateMap<UnversionedConatiner.TerminalApplicationConfigDataECommerce, VersionedContainer.TerminalApplicationConfigDataECommerce>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
