/*
 * Registers AutoMapper maps both ways between the 0720 and unversioned AdminData containers. Both
 * dates go through the supplied converter in each direction, ConvertToDateTimeOffset into the
 * unversioned model and Convert back. All other members are matched by name.
 */
using System;
using System.Text;

using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AdminDataLib = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container.AdminData;


using LibNamespaceVersioned_0720 = Raldatec.EP2.Model.DataDictionary.Versioned._0720;
using LibNamespaceUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public static class AdminDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            // Unlike the AcquirerInitServerData maps, DataLastChangeDate is converted in both
            // directions here, so it survives a round trip.
            mapperCfg
               .CreateMap<
                   LibNamespaceVersioned_0720.Container.AdminData,
                   LibNamespaceUnversioned.Container.AdminData>()

               .ForMember(dst => dst.ConfigurationActivationDate,
                          opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.ConfigurationActivationDate)))

               .ForMember(dst => dst.DataLastChangeDate,
                          opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.DataLastChangeDate)))
                      ;

            // Reverse direction: ParentContainer and Ep2Extensions are ignored and keep whatever
            // the destination already holds. The two date lambdas call the converter captured from
            // the parameter when an object is mapped, not when the map is registered.
            mapperCfg
                .CreateMap<
                    LibNamespaceUnversioned.Container.AdminData,
                    LibNamespaceVersioned_0720.Container.AdminData>()
                .ForMember(dst => dst.ParentContainer,
                           opt => opt.Ignore())

                .ForMember(dst => dst.Ep2Extensions,
                           opt => opt.Ignore())

                .ForMember(dst => dst.ConfigurationActivationDate,
                           opt => opt.MapFrom(src => ep2DateConverter.Convert(src.ConfigurationActivationDate)))

                .ForMember(dst => dst.DataLastChangeDate,
                           opt => opt.MapFrom(src => ep2DateConverter.Convert(src.DataLastChangeDate)))
                ;
        }
    }
}
