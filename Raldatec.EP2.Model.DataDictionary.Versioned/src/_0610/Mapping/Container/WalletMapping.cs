using AutoMapper;
using AutoMapper.Configuration;

// ReSharper disable ArrangeMethodOrOperatorBody

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    /// <summary>
    /// This class holds the mappings between all Wallet Containers
    /// between the EP²-Model and EP²-Data Format versions 6.x.
    /// </summary>
    public static class WalletMapping
    {
        /// <summary>
        /// Adds the specific Wallet Container's mappings
        /// to the given mapper configuration.
        /// </summary>
        /// <param name="mapperCfg">The mapper configuration to add the mappings to.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            #region Wallet
            // This relies entirely on same-named members, so the wallet types must stay aligned.
            mapperCfg.CreateMap<Versioned._0610.Container.Wallet, Unversioned.Container.Wallet>();
            // The versioned wallet has no extensions or parent link, so those members are ignored.
            // They are not restored when mapping back.
            mapperCfg.CreateMap<Unversioned.Container.Wallet, Versioned._0610.Container.Wallet>()
                     // No mapping, since "Unversioned.Container.Wallet contain Extension", but "Versioned._0610.Container.Wallet does not."
                     .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                     // No mapping, since "Unversioned.Container.Wallet contain Extension", but "Versioned._0610.Container.Wallet does not."
                     .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); });
            #endregion
        }
    }
}
