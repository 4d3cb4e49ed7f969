/*
 * Adds AutoMapper maps both ways for Wallet between the versioned and unversioned containers,
 * following the same pattern as the other mappings in this namespace.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    using AutoMapper;
    using AutoMapper.Configuration;

    using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
    using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;

    public static class WalletMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<VersionedContainer.Wallet, UnversionedContainer.Wallet>();

            // On a versioned Wallet built by this map, Ep2Extensions and ParentContainer hold
            // whatever the new instance starts with.
            mapperCfg.CreateMap<UnversionedContainer.Wallet, VersionedContainer.Wallet>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
