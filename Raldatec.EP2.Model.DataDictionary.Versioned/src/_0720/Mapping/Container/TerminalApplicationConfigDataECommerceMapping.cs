/*
 * Registers AutoMapper maps in both directions between the 0720 versioned and unversioned
 * e-commerce terminal application config containers.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public class TerminalApplicationConfigDataECommerceMapping
    {
        /// <summary>
        /// Static method on a non-static class, called like its static siblings without an
        /// instance.
        /// </summary>
        public static void CreateMap(
            MapperConfigurationExpression mapperCfg
        )
        {
            mapperCfg.CreateMap<Versioned._0720.Container.TerminalApplicationConfigDataECommerce, TerminalApplicationConfigDataECommerce>();

            // ParentContainer and Ep2Extensions are ignored, so the map leaves them unset.
            mapperCfg.CreateMap<TerminalApplicationConfigDataECommerce, Versioned._0720.Container.TerminalApplicationConfigDataECommerce>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
