/*
 * Registers AutoMapper maps both ways between the 0710 and unversioned AdminData containers. Both
 * dates pass through the shared Ep2DateConverter, so they change form in each direction.
 */
using AutoMapper;
using AutoMapper.Configuration;

using unversion = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using v0710 = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;
using Common = Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using System;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class AdminDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {

            // ConfigurationActivationDate and DataLastChangeDate become DateTimeOffset values via
            // ConvertToDateTimeOffset; the other members copy by name.
            mapperCfg.CreateMap<v0710.AdminData, unversion.AdminData>()
                .ForMember(dst => dst.ConfigurationActivationDate, opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.ConfigurationActivationDate)))
                .ForMember(dst => dst.DataLastChangeDate, opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.DataLastChangeDate)));


            // Unlike the AcquirerInitServerData map, this one writes DataLastChangeDate back, so
            // both dates round-trip; only the parent link and extensions are left unset.
            mapperCfg.CreateMap<unversion.AdminData, v0710.AdminData>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigurationActivationDate, opt => opt.MapFrom(src => ep2DateConverter.Convert(src.ConfigurationActivationDate)))
                .ForMember(dst => dst.DataLastChangeDate, opt => opt.MapFrom(src => ep2DateConverter.Convert(src.DataLastChangeDate)));


        }
    }
}
