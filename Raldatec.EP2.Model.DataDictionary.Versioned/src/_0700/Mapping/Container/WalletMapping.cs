/*
 * Registers AutoMapper maps in both directions between the version 0700 Wallet and the unversioned
 * Wallet, matching members by name.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
    public static class WalletMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Wallet, Unversioned.Container.Wallet>();

            mapperCfg.CreateMap<Unversioned.Container.Wallet, Wallet>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
