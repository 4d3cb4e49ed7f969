/*
 * Registers one AutoMapper map that builds the 0510 ContactlessChipInitData container from the
 * unversioned TerminalContactlessApplicationConfigData. No map back to the unversioned type is
 * registered.
 */
using AutoMapper;
using AutoMapper.Configuration;
using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
    public static class ContactlessChipInitDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ApplicationVersionNumber is read from ContactlessChipApplicationVersionNumber
            // because name matching would not pair the two. Ep2Extensions and ParentContainer are
            // left untouched.
            mapperCfg.CreateMap<UnversionedContainer.TerminalContactlessApplicationConfigData, VersionedContainer.ContactlessChipInitData>()
                .ForMember(x => x.ApplicationVersionNumber, opt => opt.MapFrom(y => y.ContactlessChipApplicationVersionNumber))
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
