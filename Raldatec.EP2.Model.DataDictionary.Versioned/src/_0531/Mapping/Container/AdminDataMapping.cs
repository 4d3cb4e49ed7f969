/*
 * Registers AutoMapper maps in both directions between the 0531 AdminData container and its
 * unversioned counterpart, so a mapper built from this configuration can convert either way.
 * Beyond name matching, the only work is on the two date members: both go through the shared date
 * converter, which uses a different method for each direction. The method keeps no state of its
 * own, and the maps live in the configuration expression passed in.
 */
#region using

using System;
using System.Text;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

using CommonDataDictionaryVersioned = Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using ContainerDataDictionary = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using ContainerDataDictionaryVersioned = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using ContainerDataDictionaryUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using CommonDataDictionaryUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
    public static class AdminDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            // Versioned to unversioned: ConvertToDateTimeOffset turns both
            // ConfigurationActivationDate and DataLastChangeDate into DateTimeOffset values.
            mapperCfg.CreateMap<ContainerDataDictionaryVersioned.AdminData, CommonDataDictionaryUnversioned.AdminData>()
                .ForMember(dst => dst.ConfigurationActivationDate,
                           opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.ConfigurationActivationDate)))
                .ForMember(dst => dst.DataLastChangeDate,
                           opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.DataLastChangeDate)));

            // Unversioned to versioned: ParentContainer and Ep2Extensions are ignored and keep
            // their initial values, and both dates go back through Convert.
            mapperCfg.CreateMap<CommonDataDictionaryUnversioned.AdminData, ContainerDataDictionaryVersioned.AdminData>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigurationActivationDate,
                           opt => opt.MapFrom(src => ep2DateConverter.Convert(src.ConfigurationActivationDate)))
                .ForMember(dst => dst.DataLastChangeDate,
                           opt => opt.MapFrom(src => ep2DateConverter.Convert(src.DataLastChangeDate)));
        }
    }
}
