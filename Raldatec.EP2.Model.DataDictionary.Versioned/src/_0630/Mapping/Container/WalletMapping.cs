/*
 * Registers AutoMapper maps in both directions between the 0630 Wallet and the unversioned Wallet.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    public static class WalletMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<_0630.Container.Wallet, Unversioned.Container.Wallet>();

            // The reverse map leaves Ep2Extensions and ParentContainer unmapped, so they are not
            // filled from the unversioned source.
            mapperCfg.CreateMap<Unversioned.Container.Wallet, _0630.Container.Wallet>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
