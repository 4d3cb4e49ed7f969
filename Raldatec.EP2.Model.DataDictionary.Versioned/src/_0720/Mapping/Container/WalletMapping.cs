/*
 * Registers AutoMapper maps in both directions between the versioned and unversioned wallet
 * containers.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    using AutoMapper;
    using AutoMapper.Configuration;
    using Unversioned.Container;

    public static class WalletMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0720.Container.Wallet, Wallet>();
            // These two members are ignored, so the mapper does not assign them when building a
            // versioned wallet.
            mapperCfg.CreateMap<Wallet, Versioned._0720.Container.Wallet>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
