/*
 * Registers a one-way map from the unversioned AcquirerInitServerData to the 7.00
 * AcquirerInitServerDataStatus container. No reverse map is registered here.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
    public static class AcquirerInitServerDataStatusMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            // DataLastChangeDate is ignored, so the status container gets none.
            // ConfigurationActivationDate passes through ep2DateConverter.Convert, and the
            // remaining members map by name.
            mapperCfg.CreateMap<AcquirerInitServerData, Versioned._0700.Container.AcquirerInitServerDataStatus>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.DataLastChangeDate, opt => opt.Ignore())
                .ForMember(x => x.ConfigurationActivationDate, opt => opt.MapFrom(y => ep2DateConverter.Convert(y.ConfigurationActivationDate)));
        }
    }
}
