using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;
using UnversionedMerchantNameAndLocation = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.MerchantNameAndLocation;
using VersionedMerchantNameAndLocation = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container.MerchantNameAndLocation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    /// <summary>
    ///     Mapping configuration for the <see cref="Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container.MerchantNameAndLocation" /> and
    ///     <see cref="Raldatec.EP2.Model.DataDictionary.Unversioned.Container.MerchantNameAndLocation" /> classes.
    /// </summary>
    public static class MerchantNameAndLocationMapping
    {
        /// <summary>
        ///     Configures the mapping between the the <see cref="Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container.MerchantNameAndLocation" /> and
        ///     <see cref="Raldatec.EP2.Model.DataDictionary.Unversioned.Container.MerchantNameAndLocation" /> classes.
        /// </summary>
        /// <param name="mapperCfg">The mapper configuration to modify.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Name and location fields are copied by convention; no conversion happens in this
            // direction.
            mapperCfg.CreateMap<VersionedMerchantNameAndLocation, UnversionedMerchantNameAndLocation>()
                ;

            // The two ignored members are protocol-only and stay at their defaults on the
            // versioned object, so anything set on them earlier is not taken from the unversioned
            // source.
            mapperCfg.CreateMap<UnversionedMerchantNameAndLocation, VersionedMerchantNameAndLocation>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                ;
        }
    }
}
