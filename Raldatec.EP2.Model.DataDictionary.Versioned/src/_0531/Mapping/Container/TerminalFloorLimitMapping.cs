/*
 * Registers the two-way AutoMapper maps between the versioned and unversioned terminal floor limit
 * containers.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using AutoMapper;
using AutoMapper.Configuration;
using System.Linq.Expressions;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
    public static class TerminalFloorLimitMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // This direction relies only on AutoMapper's matching of members by name.
            mapperCfg.CreateMap<TerminalFloorLimit, DataDictionary.Unversioned.Container.TerminalFloorLimit>();

            // Ep2Extensions and ParentContainer are ignored so that the mapper leaves them unset
            // and validation does not flag them.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Container.TerminalFloorLimit, TerminalFloorLimit>()
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); });
        }
    }
}
