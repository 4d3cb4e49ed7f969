/*
 * Registers AutoMapper maps both ways between the unversioned and the 0700 versioned
 * MagneticStripeLanguage, with members matched by name.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;
using System.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
    using Versioned = Raldatec.EP2.Model.DataDictionary.Versioned._0700;
    public static class MagneticStripeLanguageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Map from versioned to unversioned. 
            mapperCfg.CreateMap<Versioned.Container.MagneticStripeLanguage, Unversioned.Container.MagneticStripeLanguage>();
            
            // ParentContainer and Ep2Extensions are ignored here, so this map neither fills them
            // from the unversioned source nor reports them as unmapped during validation.
            mapperCfg.CreateMap<Unversioned.Container.MagneticStripeLanguage, Versioned.Container.MagneticStripeLanguage>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                ;
        }
    }
}
