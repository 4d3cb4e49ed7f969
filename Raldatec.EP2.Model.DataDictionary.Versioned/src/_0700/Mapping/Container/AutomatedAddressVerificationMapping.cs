/*
 * Registers AutoMapper maps in both directions between the unversioned and 0700
 * AutomatedAddressVerification types, which share a name and are told apart only by namespace.
 */
using AutoMapper;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
    /// <summary>
    /// AutoMapper mappings for AutomatedAddressVerification => AutomatedAddressVerification.
    /// </summary>
    public static class AutomatedAddressVerificationMapping
    {
        /// <summary>
        /// Only the forward map ignores ParentContainer and Ep2Extensions. The reverse map relies
        /// entirely on AutoMapper matching members by name.
        /// </summary>
        public static void CreateMap(global::AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // Unversioned to versioned mapping.
            mapperCfg.CreateMap<AutomatedAddressVerification, _0700.Container.AutomatedAddressVerification>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // Versioned to unversioned mapping.
            mapperCfg.CreateMap<_0700.Container.AutomatedAddressVerification, AutomatedAddressVerification>();
        }
    }
}
