/*
 * Adds AutoMapper maps in both directions between the unversioned and the 0700 versioned
 * PetrolPosdData, relying on members being matched by name.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;
using System.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
    using Versioned = Raldatec.EP2.Model.DataDictionary.Versioned._0700;
    public static class PetrolPosdDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Map from versioned to unversioned. 
            mapperCfg.CreateMap<Versioned.Container.PetrolPosdData, Unversioned.Container.PetrolPosdData>();
            
            // Ignoring ParentContainer and Ep2Extensions means mapping into the versioned type
            // leaves both untouched, and validation does not count them as unmapped.
            mapperCfg.CreateMap<Unversioned.Container.PetrolPosdData, Versioned.Container.PetrolPosdData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                ;
        }
    }
}
