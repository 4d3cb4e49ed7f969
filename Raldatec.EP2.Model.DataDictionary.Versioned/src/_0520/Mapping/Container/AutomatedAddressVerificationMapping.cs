/*
 * Registers both directions between the unversioned and 0520 address-verification containers. No
 * dates are involved, so this method takes no converter.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
    public static class AutomatedAddressVerificationMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The outbound map ignores ParentContainer and Ep2Extensions, while the inbound map
            // below relies entirely on same-name member matching.
            mapperCfg.CreateMap<Unversioned.Container.AutomatedAddressVerification, Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container.AutomatedAddressVerification>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container.AutomatedAddressVerification, Unversioned.Container.AutomatedAddressVerification>();
        }
    }
}
