using AutoMapper;
using AutoMapper.Configuration;

// ReSharper disable ArrangeMethodOrOperatorBody

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    /// <summary>
    /// This class holds the mappings between all TransactionRange Containers
    /// between the EP²-Model and EP²-Data Format versions 6.x.
    /// </summary>
    public static class TransactionRangeMapping
    {
        /// <summary>
        /// Adds the specific TransactionRange Container's mappings
        /// to the given mapper configuration.
        /// </summary>
        /// <param name="mapperCfg">The mapper configuration to add the mappings to.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            #region TransactionRange
            // Both containers share member names and types, so the convention-based map is enough.
            // Any change that breaks that match must be handled here.
            mapperCfg.CreateMap<Versioned._0610.Container.TransactionRange, Unversioned.Container.TransactionRange>();
            // Ep2Extensions and ParentContainer are ignored because the versioned type lacks them.
            // Any value they hold is lost when writing this format.
            mapperCfg.CreateMap<Unversioned.Container.TransactionRange, Versioned._0610.Container.TransactionRange>()
                     // No mapping, since "Unversioned.Container.TransactionRange contain Extension", but "Versioned._0610.Container.TransactionRange does not."
                     .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                     // No mapping, since "Unversioned.Container.TransactionRange contain Extension", but "Versioned._0610.Container.TransactionRange does not."
                     .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); });
            #endregion
        }
    }
}
