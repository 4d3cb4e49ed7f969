/*
 * Registers AutoMapper maps in both directions between the unversioned InfoItem and the 0610
 * versioned InfoItem, with the text fields filled by InfoItemTextResolver each way. CreateMap must
 * run on the configuration expression before the mapper is built.
 */
using AutoMapper;
using AUTO = AutoMapper;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Resolver;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    public static class InfoItemMapping
    {
        public static void CreateMap(AUTO.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // ParentContainer and Ep2Extensions are ignored, so they keep whatever value the new
            // destination object has.
            mapperCfg.CreateMap<InfoItem, DataDictionary.Versioned._0610.Container.InfoItem>()
                .ForMember(x => x.InfoItemText, opt => opt.MapFrom<InfoItemTextResolver>())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // InfoItemBypasFlag and InfoItemMinLength are ignored on the way back. Because the
            // same resolver type serves both maps, it must implement a resolver for each source
            // and destination pair.
            mapperCfg.CreateMap<DataDictionary.Versioned._0610.Container.InfoItem, InfoItem>()
                .ForMember(x => x.InfoItemBypasFlag, opt => opt.Ignore())
                .ForMember(x => x.InfoItemMinLength, opt => opt.Ignore())
                .ForMember(x => x.InfoItemTextcode, opt => opt.MapFrom<InfoItemTextResolver>());
        }
    }
}
