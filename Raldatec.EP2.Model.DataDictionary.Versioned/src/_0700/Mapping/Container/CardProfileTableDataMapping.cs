/*
 * Registers two-way AutoMapper maps between the versioned and unversioned CardProfileTableData
 * containers. Call it on the configuration before that configuration is built into a mapper.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
    public static class CardProfileTableDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<CardProfileTableData, Unversioned.Container.CardProfileTableData>();
            // Ignored members are left untouched on the versioned result and are skipped by
            // configuration validation.
            mapperCfg.CreateMap<Unversioned.Container.CardProfileTableData, CardProfileTableData>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
