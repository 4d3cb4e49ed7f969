/*
 * Registers two-way AutoMapper maps between the versioned and unversioned PetrolPosdData
 * containers. The outbound direction relies only on name matching.
 */
using AutoMapper;
using AutoMapper.Configuration;

using VerCnt = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;
using VerCmn = Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using UnverCnt = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    public static class PetrolPosdDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<VerCnt.PetrolPosdData, UnverCnt.PetrolPosdData>();
            // The two container-only members are not filled from the source. They keep their
            // default or existing values.
            mapperCfg.CreateMap<UnverCnt.PetrolPosdData, VerCnt.PetrolPosdData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
