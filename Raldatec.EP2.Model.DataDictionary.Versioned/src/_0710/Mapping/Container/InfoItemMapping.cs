/*
 * Registers two-way AutoMapper maps between the unversioned and versioned InfoItem containers,
 * turning the versioned bypass flag into a boolean on the way to the unversioned model.
 */
using AutoMapper;
using AutoMapper.Configuration;


using xml = Raldatec.EP2.Model.DataDictionary.Versioned._0710;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class InfoItemMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<DataDictionary.Unversioned.Container.InfoItem, xml.Container.InfoItem>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            mapperCfg.CreateMap<xml.Container.InfoItem, DataDictionary.Unversioned.Container.InfoItem>()
                .ForMember(x => x.InfoItemBypasFlag, opt => opt.MapFrom(src => src.InfoItemBypasFlag == 1));
        }
	}
}
