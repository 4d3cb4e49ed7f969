/*
 * Registers AutoMapper maps between the unversioned ConfigDataRequest and the 0520 versioned
 * message, which wraps the request in a nested ConfigDataRequest property. Reading a message
 * flattens the nested fields onto the unversioned object. Writing one builds the nested request
 * with the third map. Container and extension members are left unset in both versioned targets.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using ConfigDataRequestMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SICONFIG.ConfigDataRequestMessage;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.SICONFIG
{
    using AutoMapper;
    using AutoMapper.Configuration;
    using Common;

    public static class ConfigDataRequestMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each field is read from the nested request. ContactlessKernelId is ignored, so it
            // keeps whatever value the destination already had.
            mapperCfg.CreateMap<ConfigDataRequestMessage, ConfigDataRequest>()
                .ForMember(dest => dest.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataRequest.AcquirerId))
                .ForMember(dest => dest.AID, opt => opt.MapFrom(src => src.ConfigDataRequest.AID))
                .ForMember(dest => dest.ConfigDataObject, opt => opt.MapFrom(src => src.ConfigDataRequest.ConfigDataObject))
                .ForMember(dest => dest.ContactlessKernelId, opt => opt.Ignore())
                .ForMember(dest => dest.RID, opt => opt.MapFrom(src => src.ConfigDataRequest.RID))
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ConfigDataRequest.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ConfigDataRequest.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataRequest.MessageNumber));

            // MapFrom(src => src) passes the whole unversioned object into the nested property,
            // which AutoMapper resolves with the map registered below.
            mapperCfg.CreateMap<ConfigDataRequest, ConfigDataRequestMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ConfigDataRequest, opt => opt.MapFrom(src => src));

            // Other members here map by matching names.
            mapperCfg.CreateMap<ConfigDataRequest, global::Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SICONFIG.ConfigDataRequest>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
