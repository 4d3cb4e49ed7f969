using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
    public static class AutomatedAddressVerificationMapping
    {
        /// <summary>
        /// No date fields are involved, so no converter is needed. Only the 5.01 side has a parent
        /// link and extensions, so only the outbound map ignores them.
        /// </summary>
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Unversioned.Container.AutomatedAddressVerification, Versioned._0510.Container.AutomatedAddressVerification>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
            mapperCfg.CreateMap<Versioned._0510.Container.AutomatedAddressVerification, Unversioned.Container.AutomatedAddressVerification>();
        }
    }
}
