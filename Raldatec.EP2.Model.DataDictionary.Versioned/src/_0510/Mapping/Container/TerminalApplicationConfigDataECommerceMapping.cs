/*
 * Registers AutoMapper maps both ways between the 0510 and unversioned e-commerce terminal
 * application config containers. The 0510 side keeps only the first two elements of the
 * transaction functions bitmap.
 */
using System.Linq;

using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
    public class TerminalApplicationConfigDataECommerceMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // ApplicationConfigurationVersion and InstallmentCapability are ignored and stay unset
            // after mapping from 0510.
            mapperCfg.CreateMap<Versioned._0510.Container.TerminalApplicationConfigDataECommerce,
                    Unversioned.Container.TerminalApplicationConfigDataECommerce>()
                .ForMember(x => x.ApplicationConfigurationVersion, opt => opt.Ignore())
                .ForMember(x => x.InstallmentCapability, opt => opt.Ignore());

            mapperCfg.CreateMap<Unversioned.Container.TerminalApplicationConfigDataECommerce,
                    Versioned._0510.Container.TerminalApplicationConfigDataECommerce>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.ApplicationTrxFunctionsBitmap,
                    opt => opt.MapFrom(y => y.ApplicationTrxFunctionsBitmap.Take(2).ToArray()));
        }
    }
}
