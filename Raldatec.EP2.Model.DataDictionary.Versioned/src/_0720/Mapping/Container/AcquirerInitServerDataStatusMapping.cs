/*
 * Registers a one-way AutoMapper map from the unversioned AcquirerInitServerData container into
 * the 0720 AcquirerInitServerDataStatus type; no reverse map is created here.
 */
using System;
using System.Text;

using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AcquirerInitServerDataStatusLib = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container.AcquirerInitServerDataStatus;

using LibNamespaceVersioned_0720 = Raldatec.EP2.Model.DataDictionary.Versioned._0720;
using LibNamespaceVersioned_0720_Container = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using LibNamespaceUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public static class AcquirerInitServerDataStatusMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            // Only the activation date is converted, through the captured converter's Convert each
            // time an object is mapped. The parent link, extensions and last-change date are
            // ignored. Every other member of the status type is filled only from a same-named
            // source member by AutoMapper's convention.
            mapperCfg
               .CreateMap<
                   LibNamespaceUnversioned.Container.AcquirerInitServerData,
                   LibNamespaceVersioned_0720_Container.AcquirerInitServerDataStatus>()

               .ForMember(x => x.ConfigurationActivationDate,
                          opt => opt.MapFrom(y => ep2DateConverter.Convert(y.ConfigurationActivationDate)))

               .ForMember(x => x.ParentContainer,
                                  opt => opt.Ignore())

               .ForMember(x => x.Ep2Extensions,
                                  opt => opt.Ignore())

               .ForMember(x => x.DataLastChangeDate,
                                  opt => opt.Ignore())
                       ;
        }
    }
}
