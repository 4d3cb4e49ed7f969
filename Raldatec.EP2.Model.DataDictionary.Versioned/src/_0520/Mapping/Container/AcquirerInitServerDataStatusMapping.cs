/*
 * Registers a one-way AutoMapper map from the unversioned acquirer-init server-data container to
 * the 0520 status container. The caller supplies the configuration and a shared date converter,
 * and must register the map before the configuration builds a mapper.
 */
using System;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
    public static class AcquirerInitServerDataStatusMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            // ParentContainer, Ep2Extensions and DataLastChangeDate are left unset by this map.
            // Only the activation date goes through the converter, and other members match by
            // name.
            mapperCfg.CreateMap<Unversioned.Container.AcquirerInitServerData, Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container.AcquirerInitServerDataStatus>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.DataLastChangeDate, opt => opt.Ignore())
                .ForMember(x => x.ConfigurationActivationDate, opt => opt.MapFrom(y => ep2DateConverter.Convert(y.ConfigurationActivationDate)));
        }
    }
}
