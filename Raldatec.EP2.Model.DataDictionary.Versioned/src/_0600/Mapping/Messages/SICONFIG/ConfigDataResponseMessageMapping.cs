/*
 * Registers AutoMapper conversions between the versioned SICONFIG config data response, which
 * wraps its payload in a nested ConfigDataResponse object, and the flat unversioned
 * ConfigDataResponse. The forward map lifts each payload field out of the wrapper. The reverse map
 * rebuilds the wrapper by converting the whole flat object into the nested versioned payload,
 * which relies on the third map.
 */
using Raldatec.Common.AmountLibrary;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.SICONFIG
{
    public static class ConfigDataResponseMessageMapping
    {
        /// <summary>
        /// Adds all three maps to the given configuration, so they must be registered before the
        /// mapper is built from it.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Flattens the versioned wrapper: every destination field, including MessageNumber, is
            // read from the nested src.ConfigDataResponse rather than from the wrapper itself.
            mapperCfg.CreateMap<ConfigDataResponseMessage, Unversioned.Messages.SICONFIG.ConfigDataResponse>()
            .ForMember(dest => dest.AcquirerInitServerData,
                opt => opt.MapFrom(src => src.ConfigDataResponse.AcquirerInitServerData))
            .ForMember(dest => dest.CardProfileTableData,
                opt => opt.MapFrom(src => src.ConfigDataResponse.CardProfileTableData))
            .ForMember(dest => dest.CertificationAuthData,
                opt => opt.MapFrom(src => src.ConfigDataResponse.CertificationAuthData))
            .ForMember(dest => dest.ListOfAids,
                opt => opt.MapFrom(src => src.ConfigDataResponse.ListOfAids))
            .ForMember(dest => dest.SCId,
                opt => opt.MapFrom(src => src.ConfigDataResponse.SCId))
            .ForMember(dest => dest.TerminalApplicationConfigData,
                opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalApplicationConfigData))
            .ForMember(dest => dest.TerminalApplicationConfigDataECommerce,
                opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalApplicationConfigDataECommerce))
            .ForMember(dest => dest.TerminalConfigData,
                opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalConfigData))
            .ForMember(dest => dest.TerminalContactlessApplicationConfigData,
                opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalContactlessApplicationConfigData))
            .ForMember(dest => dest.TerminalId,
                opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalId))
            .ForMember(dest => dest.MessageNumber,
                opt => opt.MapFrom(src => src.ConfigDataResponse.MessageNumber))
            ;

            // Rebuilds the wrapper: the nested payload is produced by mapping the entire flat
            // source object, which resolves through the unversioned-to-versioned map registered
            // next.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ConfigDataResponse, ConfigDataResponseMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ConfigDataResponse, opt => opt.MapFrom(src => src));

            // ParentContainer and Ep2Extensions are ignored here, so the mapping leaves them unset
            // on the nested payload.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ConfigDataResponse, _0600.Messages.SICONFIG.ConfigDataResponse>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
