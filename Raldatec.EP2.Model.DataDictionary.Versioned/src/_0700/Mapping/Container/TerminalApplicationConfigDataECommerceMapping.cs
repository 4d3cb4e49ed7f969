using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
    public class TerminalApplicationConfigDataECommerceMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // InstallmentCapability is ignored because the 0700 container has no source for it, so
            // it stays unset after mapping.
            mapperCfg.CreateMap<Versioned._0700.Container.TerminalApplicationConfigDataECommerce, Unversioned.Container.TerminalApplicationConfigDataECommerce>()
                .ForMember(x => x.InstallmentCapability, opt => opt.Ignore());
            // ParentContainer and Ep2Extensions exist only in 0700 and are skipped rather than
            // filled from the neutral model.
            mapperCfg.CreateMap<Unversioned.Container.TerminalApplicationConfigDataECommerce, Versioned._0700.Container.TerminalApplicationConfigDataECommerce>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
