/*
 * Registers the two AutoMapper maps between the unversioned and 5.2.0 acquirer contact address
 * containers, matching members by name.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
    /// <summary>
    /// Mapping class for Acquirer Container: 5.2.0
    /// </summary>
    public static class AcquirerContactAddrMapping
    {
        /// <summary>
        /// Defines the FROM(Unversioned) and TO(Versioned) mappings.
        /// </summary>
        /// <param name="mapperCfg">The <see cref="MapperConfigurationExpression"/>.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            #region ACQUIRER CONTACT ADDRESS FIELDS

            // Versioned to unversioned relies entirely on AutoMapper's same-name convention, so
            // each destination member is filled only from a source member with a matching name.
            mapperCfg.CreateMap<Versioned._0520.Container.AcquirerContactAddress, AcquirerContactAddress>();

            // ParentContainer and Ep2Extensions are ignored and keep whatever values the new
            // versioned object starts with. All other members copy by name.
            mapperCfg.CreateMap<AcquirerContactAddress, Versioned._0520.Container.AcquirerContactAddress>()
                .ForMember(
                    x => x.ParentContainer,
                    opt => opt.Ignore())
                .ForMember(
                    x => x.Ep2Extensions,
                    opt => opt.Ignore());
            #endregion
        }
    }
}
