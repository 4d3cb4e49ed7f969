/*
 * Registers AutoMapper maps both ways between the versioned and unversioned card profile table
 * data containers. It must run on the expression before that expression is built into a mapper
 * configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;

using VersionedModel = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using UnversionedModel = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
    public static class CardProfileTableDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<VersionedModel.CardProfileTableData, UnversionedModel.CardProfileTableData>();
            // Going back to the versioned type, the extension and parent container members are not
            // copied, so they keep whatever the new object starts with.
            mapperCfg.CreateMap<UnversionedModel.CardProfileTableData, VersionedModel.CardProfileTableData>()
                    .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                    .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }


}
