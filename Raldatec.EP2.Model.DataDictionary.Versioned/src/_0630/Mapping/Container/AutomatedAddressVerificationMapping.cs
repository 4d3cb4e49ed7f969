using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    /// <summary>
    /// AutoMapper class to map between versioned and unversioned class.
    /// </summary>
    /// <remarks>
    /// AutomatedAddressVerificationMapping class supports: <br/>
    /// 1) From AutomatedAddressVerification (unversioned) to AutomatedAddressVerification (0630)<br/>
    /// 2) From AutomatedAddressVerification (0630) to AutomatedAddressVerification (unversioned)<br/>
    /// </remarks>
    public static class AutomatedAddressVerificationMapping
    {
        /// <summary>
        /// Both directions are registered on the same configuration.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ParentContainer and Ep2Extensions are ignored on the versioned side, so after
            // mapping they keep whatever the destination object already held. Extensions are not
            // carried into 0630.
            mapperCfg.CreateMap<Unversioned.Container.AutomatedAddressVerification, _0630.Container.AutomatedAddressVerification>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // The reverse map ignores nothing, so it maps every matching member.
            mapperCfg.CreateMap<_0630.Container.AutomatedAddressVerification, Unversioned.Container.AutomatedAddressVerification>();
        }
    }
}
