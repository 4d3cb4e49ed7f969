/*
 * Registers a one-way AutoMapper map from the unversioned acquirer init server data container to
 * the 0501 status container, passing its activation date through the shared Ep2DateConverter.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Container
{
    public static class AcquirerInitServerDataStatusMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            // ParentContainer, Ep2Extensions and DataLastChangeDate stay unset on the status
            // object, and ignoring them keeps AutoMapper's configuration validation from flagging
            // them as unmapped.
            mapperCfg.CreateMap<Unversioned.Container.AcquirerInitServerData, AcquirerInitServerDataStatus>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.DataLastChangeDate, opt => opt.Ignore())
                .ForMember(x => x.ConfigurationActivationDate, opt =>
                {
                    opt.MapFrom(y => ep2DateConverter.Convert(y.ConfigurationActivationDate));
                });
        }
    }
}
