/*
 * Registers two-way AutoMapper maps between the versioned and unversioned PetrolPosdData
 * containers, relying on members matched by name.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public static class PetrolPosdDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<PetrolPosdData, Unversioned.Container.PetrolPosdData>();

            // Toward the versioned type, Ep2Extensions and ParentContainer are skipped, so they
            // stay unset instead of being filled from the source.
            mapperCfg.CreateMap<Unversioned.Container.PetrolPosdData, PetrolPosdData>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
