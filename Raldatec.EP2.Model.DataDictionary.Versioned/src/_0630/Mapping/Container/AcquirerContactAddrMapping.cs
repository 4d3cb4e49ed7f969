/*
 * Registers AutoMapper maps both ways between the unversioned and _0630 AcquirerContactAddress,
 * relying on matching member names.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    public static class AcquirerContactAddrMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // versioned to unversioned
            {
                // This direction has no per-member overrides, so destination members are filled
                // from same-named source members.
                mapperCfg.CreateMap<Versioned._0630.Container.AcquirerContactAddress, AcquirerContactAddress>();
            }

            // unversioned to versioned
            {
                // ParentContainer and Ep2Extensions are ignored, so they stay for the caller to
                // set after mapping.
                mapperCfg.CreateMap<AcquirerContactAddress, Versioned._0630.Container.AcquirerContactAddress>()
                    .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                    .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
            }
        }
    }
}
