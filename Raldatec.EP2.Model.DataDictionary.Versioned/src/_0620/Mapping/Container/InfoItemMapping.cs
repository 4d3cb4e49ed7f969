/*
 * Registers both directions of the AutoMapper map between the unversioned and 0620 InfoItem. In
 * each direction the text member is produced by InfoItemTextResolver instead of being copied by
 * name.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Resolver;
using UnversionedModel = Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public static class InfoItemMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ParentContainer and Ep2Extensions get no value from the unversioned item and keep
            // whatever the destination holds.
            mapperCfg.CreateMap<UnversionedModel.Container.InfoItem, Versioned._0620.Container.InfoItem>()
                    .ForMember(x => x.InfoItemText, opt => opt.MapFrom<InfoItemTextResolver>())
                    .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                    .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // InfoItemBypasFlag and InfoItemMinLength are ignored, so the unversioned item keeps
            // its existing values for them instead of taking any from the versioned one.
            mapperCfg.CreateMap<Versioned._0620.Container.InfoItem, UnversionedModel.Container.InfoItem>()
                    .ForMember(x => x.InfoItemBypasFlag, opt => opt.Ignore())
                    .ForMember(x => x.InfoItemMinLength, opt => opt.Ignore())
                    .ForMember(x => x.InfoItemTextcode, opt => opt.MapFrom<InfoItemTextResolver>());
        }
    }
}
