/*
 * Registers two-way AutoMapper maps between the versioned and unversioned InfoItem containers,
 * converting the bypass flag when leaving the versioned model.
 */
using AutoMapper;
using AutoMapper.Configuration;

using VerCnt = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;
using VerCmn = Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using UnverCnt = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    public static class InfoItemMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<UnverCnt.InfoItem, VerCnt.InfoItem>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
            // Only the value 1 yields true. So 0, 2 or any other value maps to false, and a round
            // trip turns such values into whatever false maps back to.
            mapperCfg.CreateMap<VerCnt.InfoItem, UnverCnt.InfoItem>()
                .ForMember(x => x.InfoItemBypasFlag, opt => opt.MapFrom(src => src.InfoItemBypasFlag == 1));
        }
    }
}
