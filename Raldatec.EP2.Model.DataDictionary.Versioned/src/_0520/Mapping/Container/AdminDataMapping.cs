/*
 * Registers both directions between the 0520 admin-data container and its unversioned counterpart
 * on the given AutoMapper configuration. Both dates in each direction pass through the shared date
 * converter, and every other member is matched by name under AutoMapper's conventions.
 */
using System;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
    public static class AdminDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            // In the inbound direction, both dates go through ConvertToDateTimeOffset before they
            // reach the unversioned container.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container.AdminData, Unversioned.Container.AdminData>()
                .ForMember(dst => dst.ConfigurationActivationDate, opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.ConfigurationActivationDate)))
                .ForMember(dst => dst.DataLastChangeDate, opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.DataLastChangeDate)));

            // The outbound direction uses Convert instead. It ignores ParentContainer and
            // Ep2Extensions, so the versioned container keeps whatever values it had for them.
            mapperCfg.CreateMap<Unversioned.Container.AdminData, Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container.AdminData>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigurationActivationDate, opt => opt.MapFrom(src => ep2DateConverter.Convert(src.ConfigurationActivationDate)))
                .ForMember(dst => dst.DataLastChangeDate, opt => opt.MapFrom(src => ep2DateConverter.Convert(src.DataLastChangeDate)));
        }
    }
}
