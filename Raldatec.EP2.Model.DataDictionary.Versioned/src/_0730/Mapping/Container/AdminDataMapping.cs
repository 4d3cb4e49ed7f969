/*
 * Registers both AutoMapper directions between the versioned 0730 AdminData container and the
 * unversioned one, routing both date fields through the shared Ep2DateConverter each way. Outbound
 * mapping uses ConvertToDateTimeOffset and inbound mapping uses Convert, so a round trip returns
 * the same dates only if those two converter methods agree.
 */
using g = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using v = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using System;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public static class AdminDataMapping
    {
        /// <summary>
        /// Here DataLastChangeDate is converted in both directions, whereas the
        /// AcquirerInitServerData map ignores it inbound. ParentContainer and Ep2Extensions are
        /// left at their defaults on the versioned side.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            // out
            mapperCfg.CreateMap<v.AdminData, g.AdminData>()
                .ForMember(dst => dst.ConfigurationActivationDate, opt => { opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.ConfigurationActivationDate)); })
                .ForMember(dst => dst.DataLastChangeDate, opt => { opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.DataLastChangeDate)); });

            // in
            mapperCfg.CreateMap<g.AdminData, v.AdminData>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigurationActivationDate, opt => { opt.MapFrom(src => ep2DateConverter.Convert(src.ConfigurationActivationDate)); })
                .ForMember(dst => dst.DataLastChangeDate, opt => { opt.MapFrom(src => ep2DateConverter.Convert(src.DataLastChangeDate)); });
        }
    }
}
