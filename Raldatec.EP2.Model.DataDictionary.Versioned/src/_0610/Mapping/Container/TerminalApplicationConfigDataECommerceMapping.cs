/*
 * Registers both directions of the AutoMapper map for the e-commerce terminal application
 * configuration between the unversioned and the 0610 versioned types, letting name matching carry
 * the shared fields.
 */
using Ep2DdUnverContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Ep2DdVerContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;

using AutoMapper;
using AutoMapper.Configuration;
using Ep2DdVerCommon = Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    public class TerminalApplicationConfigDataECommerceMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // InstallmentCapability is ignored, so the unversioned result never takes a value for
            // it from a 0610 object.
            mapperCfg.CreateMap<Ep2DdVerContainer.TerminalApplicationConfigDataECommerce, Ep2DdUnverContainer.TerminalApplicationConfigDataECommerce>()
                .ForMember(x => x.InstallmentCapability, opt => opt.Ignore());

            // Ep2Extensions and ParentContainer are left for the caller or surrounding container
            // to set.
            mapperCfg.CreateMap<Ep2DdUnverContainer.TerminalApplicationConfigDataECommerce, Ep2DdVerContainer.TerminalApplicationConfigDataECommerce>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                ;
        }
    }
}
