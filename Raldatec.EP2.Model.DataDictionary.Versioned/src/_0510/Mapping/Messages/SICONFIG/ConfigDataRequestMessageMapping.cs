/*
 * Registers AutoMapper maps on the configuration passed in, converting between the 0510 SICONFIG
 * config-data-request message, which wraps its fields in a nested ConfigDataRequest, and the flat
 * unversioned ConfigDataRequest. The reverse direction relies on the third map to build the nested
 * versioned object.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SICONFIG;
using ConfigDataRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataRequest;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.SICONFIG
{
    public static class ConfigDataRequestMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Flattens the message by reading each field from its nested ConfigDataRequest.
            // ContactlessKernelId is ignored, so this map never sets it.
            mapperCfg.CreateMap<ConfigDataRequestMessage, ConfigDataRequest>()
                .ForMember(dest => dest.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataRequest.AcquirerId))
                .ForMember(dest => dest.AID, opt => opt.MapFrom(src => src.ConfigDataRequest.AID))
                .ForMember(dest => dest.ConfigDataObject, opt => opt.MapFrom(src => src.ConfigDataRequest.ConfigDataObject))
                .ForMember(dest => dest.ContactlessKernelId, opt => opt.Ignore())
                .ForMember(dest => dest.RID, opt => opt.MapFrom(src => src.ConfigDataRequest.RID))
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ConfigDataRequest.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ConfigDataRequest.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataRequest.MessageNumber));

            // Mapping the whole source into ConfigDataRequest makes AutoMapper apply the map
            // below. ParentContainer and Ep2Extensions are not set.
            mapperCfg.CreateMap<ConfigDataRequest, ConfigDataRequestMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ConfigDataRequest, opt => opt.MapFrom(src => src));

            // Members other than the two ignored ones are matched by name using AutoMapper's
            // conventions.
            mapperCfg.CreateMap<ConfigDataRequest, Versioned._0510.Messages.SICONFIG.ConfigDataRequest>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
