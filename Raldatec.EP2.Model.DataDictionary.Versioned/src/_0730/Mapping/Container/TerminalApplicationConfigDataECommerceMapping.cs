/*
 * Registers both directions of the AutoMapper map for the e-commerce terminal application config
 * data. The class is not static, but CreateMap is, so it is called without an instance.
 */
using AutoMapper;
using AutoMapper.Configuration;
using EP2Container = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using UnversionedContainer =  Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public class TerminalApplicationConfigDataECommerceMapping
    {

        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The inbound map uses plain name matching.
            mapperCfg.CreateMap<EP2Container.TerminalApplicationConfigDataECommerce, UnversionedContainer.TerminalApplicationConfigDataECommerce>();
            // The outbound map ignores Ep2Extensions and ParentContainer, so they keep whatever
            // the container's construction gives them.
            mapperCfg.CreateMap<UnversionedContainer.TerminalApplicationConfigDataECommerce, EP2Container.TerminalApplicationConfigDataECommerce>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }

    }
}
