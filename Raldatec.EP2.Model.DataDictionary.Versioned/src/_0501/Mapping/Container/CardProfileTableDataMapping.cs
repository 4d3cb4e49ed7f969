/*
 * Registers both directions of an AutoMapper map between the _0501 versioned and the unversioned
 * CardProfileTableData, copying members by matching names.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Container
{
    public static class CardProfileTableDataMapping
    {
        public static void CreateMap( MapperConfigurationExpression mapperCfg )
        {
            mapperCfg.CreateMap<Versioned._0501.Container.CardProfileTableData, Unversioned.Container.CardProfileTableData>();

            // Ep2Extensions and ParentContainer are left unset on the versioned result and
            // excluded from AutoMapper's unmapped-member checks.
            mapperCfg.CreateMap<Unversioned.Container.CardProfileTableData, Versioned._0501.Container.CardProfileTableData>()
                     .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                     .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
