/*
 * Registers three AutoMapper maps that convert between the versioned 0531 COI config data request
 * message and the unversioned ConfigDataRequest. The versioned message nests its fields in an
 * inner ConfigDataRequest. Reading copies those inner fields out onto the flat unversioned object.
 * Writing nests the whole unversioned object into the message through the third map.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.COI
{
    public static class ConfigDataRequestMessageMapping
    {

        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each destination field reads from the nested source request; ContactlessKernelId has
            // no source here, so it is ignored rather than reported as unmapped by configuration
            // validation.
            mapperCfg.CreateMap<_0531.Messages.COI.ConfigDataRequestMessage, Unversioned.Messages.COI.ConfigDataRequest>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataRequest.AcquirerId))
                .ForMember(dst => dst.CommunicationType, opt => opt.MapFrom(src => src.ConfigDataRequest.CommunicationType))
                .ForMember(dst => dst.ConfigDataObject, opt => opt.MapFrom(src => src.ConfigDataRequest.ConfigDataObject))
                .ForMember(dst => dst.ContactlessKernelId, opt => opt.Ignore())
                .ForMember(dst => dst.DataRequestType, opt => opt.MapFrom(src => src.ConfigDataRequest.DataRequestType))
                .ForMember(dst => dst.MerchantId, opt => opt.MapFrom(src => src.ConfigDataRequest.MerchantId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataRequest.MessageNumber))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataRequest.SCId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataRequest.TerminalId));

            // The whole source becomes the nested request, which AutoMapper converts through the
            // map registered below; envelope-only members stay unassigned.
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataRequest, _0531.Messages.COI.ConfigDataRequestMessage>()
                .ForMember(dst => dst.ConfigDataRequest, opt => opt.MapFrom(src => src))
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore());

            // Members are matched by name apart from the two ignored.
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataRequest, _0531.Messages.COI.ConfigDataRequest>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
