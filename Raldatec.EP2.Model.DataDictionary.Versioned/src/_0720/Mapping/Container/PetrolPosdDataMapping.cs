/*
 * Registers AutoMapper maps in both directions between the 0720 and unversioned PetrolPosdData
 * containers, with no custom member conversions.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public static class PetrolPosdDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<_0720.Container.PetrolPosdData, Unversioned.Container.PetrolPosdData>();

            // As in the other 0720 container maps, Ep2Extensions and ParentContainer are ignored
            // when mapping back into the versioned type.
            mapperCfg.CreateMap<Unversioned.Container.PetrolPosdData, _0720.Container.PetrolPosdData>()
              .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
              .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
