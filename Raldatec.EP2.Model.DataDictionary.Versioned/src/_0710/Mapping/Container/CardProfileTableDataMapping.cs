/*
 * Registers both AutoMapper directions between the 0710 card profile table container and its
 * unversioned form, pairing members by name.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class CardProfileTableDataMapping
    {                
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0710.Container.CardProfileTableData, CardProfileTableData>();
            // On the way back into the 0710 type, Ep2Extensions and ParentContainer are skipped
            // and keep the destination's own values.
            mapperCfg.CreateMap<CardProfileTableData, Versioned._0710.Container.CardProfileTableData>()
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); });
        }
    }
}
