/*
 * Registers AutoMapper maps in both directions between the versioned and unversioned certification
 * authority data containers, matching members by name.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container
{
    public static class CertificationAuthDataMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Model.DataDictionary.Versioned._0530.Container.CertificationAuthData, Model.DataDictionary.Unversioned.Container.CertificationAuthData>();

            // ParentContainer and Ep2Extensions are ignored on the way back, so AutoMapper leaves
            // them unassigned and does not report them as unmapped.
            mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Container.CertificationAuthData, Model.DataDictionary.Versioned._0530.Container.CertificationAuthData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
