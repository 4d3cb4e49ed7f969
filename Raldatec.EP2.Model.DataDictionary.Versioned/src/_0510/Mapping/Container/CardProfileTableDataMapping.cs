/*
 * Registers the two-way AutoMapper maps between the 0510 and unversioned CardProfileTableData
 * containers on the given configuration expression. The maps only take effect once that
 * configuration is built into a mapper.
 */
using AutoMapper;
using AutoMapper.Configuration;
using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
    public static class CardProfileTableDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            
            // Every member is matched by name, so a member renamed on one side stops being copied.
            mapperCfg.CreateMap<VersionedContainer.CardProfileTableData, UnversionedContainer.CardProfileTableData>();

            // Ignoring Ep2Extensions and ParentContainer keeps AutoMapper from filling them, so
            // they keep the destination's current values.
            mapperCfg.CreateMap<UnversionedContainer.CardProfileTableData, VersionedContainer.CardProfileTableData>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
