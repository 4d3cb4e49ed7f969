/*
 * Registers a one-way map from the unversioned AcquirerInitServerData to the versioned 0730 status
 * container. No reverse map is set up here, and members with matching names are copied by
 * convention.
 */
using gC = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using v = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using System;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public static class AcquirerInitServerDataStatusMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            // DataLastChangeDate is ignored, so only the activation date passes through
            // ep2DateConverter.Convert. The converter is captured by the lambda and runs on each
            // mapping.
            mapperCfg.CreateMap<gC.AcquirerInitServerData, v.AcquirerInitServerDataStatus>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.DataLastChangeDate, opt => opt.Ignore())
                .ForMember(x => x.ConfigurationActivationDate, opt => opt.MapFrom(y=>ep2DateConverter.Convert(y.ConfigurationActivationDate)));
        }
    }
}
