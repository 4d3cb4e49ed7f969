/*
 * Registers a one-way AutoMapper map from the unversioned AdminData to the 0531 AdminDataStatus
 * container. It converts both date members with the shared date converter and copies MerchantId
 * across unchanged. AdminDataMapping also maps the same unversioned AdminData source to the
 * versioned AdminData, and AutoMapper chooses between the two maps by the destination type
 * requested.
 */
#region using

using System;
using System.Text;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

using CommonDataDictionaryVersioned = Raldatec.EP2.Model.DataDictionary.Versioned.Common;

using ContainerDataDictionaryVersioned = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using ContainerDataDictionary = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using ContainerDataDictionaryUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
    public static class AdminDataStatusMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            // ParentContainer and Ep2Extensions take no value from the source and keep their
            // initial values. Unlike in AcquirerInitServerDataStatus, DataLastChangeDate is mapped
            // here.
            mapperCfg.CreateMap<ContainerDataDictionaryUnversioned.AdminData, ContainerDataDictionary.AdminDataStatus>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigurationActivationDate, opt => opt.MapFrom(y => ep2DateConverter.Convert(y.ConfigurationActivationDate)))
                .ForMember(x => x.DataLastChangeDate, opt => opt.MapFrom(y => ep2DateConverter.Convert(y.DataLastChangeDate)))
                .ForMember(x => x.MerchantId, opt => opt.MapFrom(y => y.MerchantId));
        }
    }
}
