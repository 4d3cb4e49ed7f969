/*
 * Registers two-way AutoMapper maps between the 0600 and unversioned CardProfileTableData
 * containers, pairing properties by name. It must run on the configuration expression before a
 * mapper is built from it.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
    public static class CardProfileTableDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0600.Container.CardProfileTableData, Unversioned.Container.CardProfileTableData>();

            // Ep2Extensions and ParentContainer are ignored here, so this map never sets them on
            // the 0600 object.
            mapperCfg
                .CreateMap<Unversioned.Container.CardProfileTableData, Versioned._0600.Container.CardProfileTableData>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
