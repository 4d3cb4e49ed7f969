using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;
using UnversionedMagStripeRange = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.MagStripeRange;
using VersionedMagStripeRange = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container.MagStripeRange;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    /// <summary>
    ///     Mapping configuration for the <see cref="Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container.MagStripeRange" /> and
    ///     <see cref="Raldatec.EP2.Model.DataDictionary.Unversioned.Container.MagStripeRange" /> classes.
    /// </summary>
    public static class MagStripeRangeMapping
    {
        /// <summary>
        ///     Configures the mapping between the the <see cref="Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container.MagStripeRange" /> and
        ///     <see cref="Raldatec.EP2.Model.DataDictionary.Unversioned.Container.MagStripeRange" /> classes.
        /// </summary>
        /// <param name="mapperCfg">The mapper configuration to modify.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Every member of the unversioned range is filled by AutoMapper's matching of
            // identical property names, so a property renamed on either side silently stops being
            // copied unless a member mapping is added here.
            mapperCfg.CreateMap<VersionedMagStripeRange, UnversionedMagStripeRange>()
                ;

            // Ep2Extensions and ParentContainer are ignored because the unversioned model has no
            // source for them; without the ignores, AutoMapper's configuration validation would
            // report them as unmapped destination members.
            mapperCfg.CreateMap<UnversionedMagStripeRange, VersionedMagStripeRange>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                ;
        }
    }
}
