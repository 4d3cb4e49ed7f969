/*
 * Registers AutoMapper maps between the versioned 0630 COI config data request message and the
 * flat unversioned request, in both directions. Reading flattens the nested ConfigDataRequest onto
 * the unversioned object. Writing wraps the whole unversioned object into that nested property,
 * which depends on the third map.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.COI;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.COI
{
    public static class ConfigDataRequestMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Reads each value from the nested request. ContactlessKernelId is ignored, so it
            // keeps the unversioned type's default.
            mapperCfg.CreateMap<ConfigDataRequestMessage, Unversioned.Messages.COI.ConfigDataRequest>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataRequest.AcquirerId))
                .ForMember(dst => dst.CommunicationType, opt => opt.MapFrom(src => src.ConfigDataRequest.CommunicationType))
                .ForMember(dst => dst.ConfigDataObject, opt => opt.MapFrom(src => src.ConfigDataRequest.ConfigDataObject))
                .ForMember(dst => dst.ContactlessKernelId, opt => opt.Ignore())
                .ForMember(dst => dst.DataRequestType, opt => opt.MapFrom(src => src.ConfigDataRequest.DataRequestType))
                .ForMember(dst => dst.MerchantId, opt => opt.MapFrom(src => src.ConfigDataRequest.MerchantId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataRequest.MessageNumber))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataRequest.SCId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataRequest.TerminalId));

            // ParentContainer and Ep2Extensions are ignored, so they stay unset on the built
            // message.
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataRequest, ConfigDataRequestMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigDataRequest, opt => opt.MapFrom(src => src));

            // Fills the nested request for the map above, matching the remaining members by name.
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataRequest, _0630.Messages.COI.ConfigDataRequest>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
