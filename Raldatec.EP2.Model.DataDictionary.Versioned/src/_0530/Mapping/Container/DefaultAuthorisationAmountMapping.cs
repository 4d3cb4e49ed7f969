/*
 * Registers both directions of the AutoMapper map between the versioned and unversioned
 * DefaultAuthorisationAmount containers, matching members by name.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container
{
    using AutoMapper;
    using AutoMapper.Configuration;
    using UnVersioned_Container = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
    using Versioned_Container = Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;

    public static class DefaultAuthorisationAmountMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned_Container.DefaultAuthorisationAmount, UnVersioned_Container.DefaultAuthorisationAmount>();

            // Ep2Extensions and ParentContainer are not filled from the unversioned source;
            // ignoring them keeps configuration validation from flagging them and leaves the new
            // object's own values in place.
            mapperCfg.CreateMap<UnVersioned_Container.DefaultAuthorisationAmount, Versioned_Container.DefaultAuthorisationAmount>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
