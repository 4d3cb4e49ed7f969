/*
 * Registers two-way maps between the versioned and unversioned ContactlessConfigurationOptions,
 * with members ignored in both directions.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
    public static class ContactlessConfigurationOptionsMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ContactlessCashbackData on the unversioned result is not set by this map. It stays
            // as the newly built object leaves it and is excluded from configuration validation.
            mapperCfg.CreateMap<ContactlessConfigurationOptions, Unversioned.Container.ContactlessConfigurationOptions>()
                .ForMember(x => x.ContactlessCashbackData, opt => opt.Ignore());
            mapperCfg.CreateMap<Unversioned.Container.ContactlessConfigurationOptions, ContactlessConfigurationOptions>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore()) 
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
