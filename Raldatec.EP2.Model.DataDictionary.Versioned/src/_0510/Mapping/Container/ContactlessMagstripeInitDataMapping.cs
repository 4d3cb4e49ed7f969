/*
 * Registers one AutoMapper map from the unversioned TerminalContactlessApplicationConfigData to
 * the 0510 ContactlessMagstripeInitData container. It reads the same source type as the chip init
 * map but renames nothing.
 */
using AutoMapper;
using AutoMapper.Configuration;
using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
    public static class ContactlessMagstripeInitDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Other members are filled by name; Ep2Extensions and ParentContainer are skipped and
            // keep their existing values.
            mapperCfg.CreateMap<UnversionedContainer.TerminalContactlessApplicationConfigData, VersionedContainer.ContactlessMagstripeInitData>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
