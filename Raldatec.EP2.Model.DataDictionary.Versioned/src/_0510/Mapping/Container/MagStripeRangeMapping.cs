/*
 * Registers two-way AutoMapper maps between the 0510 and unversioned MagStripeRange containers,
 * copying members by name.
 */
using AutoMapper;
using AutoMapper.Configuration;
using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
    public static class MagStripeRangeMapping
    {
        /// <summary>
        /// Both maps go onto the caller's configuration expression. Going into the 0510 type,
        /// Ep2Extensions and ParentContainer are ignored, so those members keep the destination's
        /// values.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            //Versioned -> Unversioned..
            mapperCfg.CreateMap<VersionedContainer.MagStripeRange, UnversionedContainer.MagStripeRange>();

            //Unversioned -> Versioned..
            mapperCfg.CreateMap<UnversionedContainer.MagStripeRange, VersionedContainer.MagStripeRange>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
