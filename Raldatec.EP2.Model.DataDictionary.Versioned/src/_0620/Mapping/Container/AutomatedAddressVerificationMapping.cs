/*
 * Registers two-way AutoMapper maps between the unversioned AutomatedAddressVerification container
 * and its 0620 versioned counterpart on the given configuration.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    using AutoMapper;
    using AutoMapper.Configuration;

    public static class AutomatedAddressVerificationMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ParentContainer and Ep2Extensions are skipped, so the map leaves them unset and
            // configuration validation doesn't report them as unmapped.
            mapperCfg.CreateMap<Unversioned.Container.AutomatedAddressVerification, Versioned._0620.Container.AutomatedAddressVerification>()
                .ForMember(x => x.ParentContainer,
                    opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions,
                    opt => opt.Ignore());
            
            // The reverse map matches members by name alone, with nothing ignored.
            mapperCfg.CreateMap<Versioned._0620.Container.AutomatedAddressVerification, Unversioned.Container.AutomatedAddressVerification>();
        }
    }
}
