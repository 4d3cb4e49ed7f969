using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;
using UnversionedMerchantContactAddress = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.MerchantContactAddress;
using VersionedMerchantContactAddress = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container.MerchantContactAddress;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    /// <summary>
    ///     Mapping configuration for the <see cref="Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container.MerchantContactAddress" /> and
    ///     <see cref="Raldatec.EP2.Model.DataDictionary.Unversioned.Container.MerchantContactAddress" /> classes.
    /// </summary>
    public static class MerchantContactAddressMapping
    {
        /// <summary>
        ///     Configures the mapping between the the <see cref="Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container.MerchantContactAddress" /> and
        ///     <see cref="Raldatec.EP2.Model.DataDictionary.Unversioned.Container.MerchantContactAddress" /> classes.
        /// </summary>
        /// <param name="mapperCfg">The mapper configuration to modify.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The versioned-to-unversioned direction relies entirely on name matching, so any
            // address field added to only one side has to be mapped or ignored here explicitly.
            mapperCfg.CreateMap<VersionedMerchantContactAddress, UnversionedMerchantContactAddress>()
                ;

            // ParentContainer and Ep2Extensions exist only in the versioned container and are left
            // unset here; the container hierarchy and protocol extensions are not carried by the
            // version-independent model.
            mapperCfg.CreateMap<UnversionedMerchantContactAddress, VersionedMerchantContactAddress>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                ;
        }
    }
}
