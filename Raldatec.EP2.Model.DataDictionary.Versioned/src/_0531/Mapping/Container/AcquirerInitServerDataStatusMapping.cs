/*
 * Registers a one-way AutoMapper map that turns an unversioned AcquirerInitServerData into the
 * 0531 AcquirerInitServerDataStatus container, and any member not named below is matched by
 * AutoMapper's name convention.
 */
using AutoMapper;
using AutoMapper.Configuration;
using System;
using System.Text;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using CommonDataDictionaryVersioned = Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using CommonDataDictionaryUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using ContainerDataDictionaryUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using ContainerDataDictionary = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using ContainerDataDictionaryVersioned = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
    public static class AcquirerInitServerDataStatusMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            // ParentContainer, Ep2Extensions and DataLastChangeDate are skipped, so they keep
            // whatever value the new status object starts with. Only ConfigurationActivationDate
            // is rewritten, through the date converter the caller passes in.
            mapperCfg.CreateMap<CommonDataDictionaryUnversioned.AcquirerInitServerData, ContainerDataDictionary.AcquirerInitServerDataStatus>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.DataLastChangeDate, opt => opt.Ignore())
                .ForMember(x => x.ConfigurationActivationDate, opt => opt.MapFrom(y => ep2DateConverter.Convert(y.ConfigurationActivationDate)));
        }
    }
}
