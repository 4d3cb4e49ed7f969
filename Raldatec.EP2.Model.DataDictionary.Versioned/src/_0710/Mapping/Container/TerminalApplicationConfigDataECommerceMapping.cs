/*
 * Registers two-way AutoMapper maps for the e-commerce terminal application config data between
 * the 0710 and unversioned containers. Inbound mapping needs no member overrides.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public class TerminalApplicationConfigDataECommerceMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0710.Container.TerminalApplicationConfigDataECommerce, TerminalApplicationConfigDataECommerce>();
            // Ep2Extensions and ParentContainer are skipped on the 0710 side and stay at their
            // constructed values.
            mapperCfg.CreateMap<TerminalApplicationConfigDataECommerce, Versioned._0710.Container.TerminalApplicationConfigDataECommerce>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
