/*
 * Registers both AutoMapper maps between the 0730 and unversioned ContactlessCashbackData
 * containers on the caller's configuration expression.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public static class ContactlessCashbackDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // AutoMapper leaves these two members as the new 0730 object's constructor set them.
            mapperCfg.CreateMap<Unversioned.Container.ContactlessCashbackData, _0730.Container.ContactlessCashbackData>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());

            // With no overrides, members pair up by name.
            mapperCfg.CreateMap<_0730.Container.ContactlessCashbackData, Unversioned.Container.ContactlessCashbackData>();
        }
    }
}
