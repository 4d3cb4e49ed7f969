/*
 * Registers a one-way AutoMapper map from the unversioned AdminData container into the 0720
 * AdminDataStatus type. Both dates are converted with the supplied converter's Convert, and the
 * parent link and extensions are ignored.
 */
using System;
using System.Text;

using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AdminDataStatusLib = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container.AdminDataStatus;


using LibNamespaceVersioned_0720 = Raldatec.EP2.Model.DataDictionary.Versioned._0720;
using LibNamespaceVersioned_0720_Container = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using LibNamespaceUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public static class AdminDataStatusMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            // Unlike the AcquirerInitServerDataStatus map, DataLastChangeDate is converted rather
            // than ignored, so a status built from admin data carries both dates. MerchantId is
            // mapped explicitly from the same-named source member, which gives the same value name
            // matching would.
            mapperCfg
               .CreateMap<
                   LibNamespaceUnversioned.Container.AdminData,
                   LibNamespaceVersioned_0720_Container.AdminDataStatus>()

               .ForMember(x => x.ParentContainer,
                                  opt => opt.Ignore())

               .ForMember(x => x.Ep2Extensions,
                                  opt => opt.Ignore())

               .ForMember(x => x.ConfigurationActivationDate,
                          opt => opt.MapFrom(y => ep2DateConverter.Convert(y.ConfigurationActivationDate)))

               .ForMember(x => x.DataLastChangeDate,
                          opt => opt.MapFrom(y => ep2DateConverter.Convert(y.DataLastChangeDate)))

               .ForMember(x => x.MerchantId,
                          opt => opt.MapFrom(y => y.MerchantId))
                ;
        }
    }
}
