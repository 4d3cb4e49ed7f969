/*
 * Registers two-way AutoMapper maps between the versioned and unversioned OriginalTransactionData
 * containers, with members matched by name.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public static class OriginalTransactionDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<OriginalTransactionData, Unversioned.Container.OriginalTransactionData>();

            // Toward the versioned type, Ep2Extensions and ParentContainer are skipped, so the
            // mapper leaves them unset instead of trying to fill them from the source.
            mapperCfg.CreateMap<Unversioned.Container.OriginalTransactionData, OriginalTransactionData>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
