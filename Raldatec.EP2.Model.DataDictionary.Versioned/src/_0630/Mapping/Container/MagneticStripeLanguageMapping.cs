/*
 * Sets up two-way AutoMapper conversion between the versioned and unversioned
 * MagneticStripeLanguage containers, matching members by name.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;
    using Unversioned_Container = DataDictionary.Unversioned.Container;

    public static class MagneticStripeLanguageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Container.MagneticStripeLanguage, Unversioned_Container.MagneticStripeLanguage>();

            // Going back to the versioned form, the extension data and parent link are excluded
            // from mapping and keep whatever value the new object starts with.
            mapperCfg.CreateMap<Unversioned_Container.MagneticStripeLanguage, Container.MagneticStripeLanguage>()
               .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
               .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
