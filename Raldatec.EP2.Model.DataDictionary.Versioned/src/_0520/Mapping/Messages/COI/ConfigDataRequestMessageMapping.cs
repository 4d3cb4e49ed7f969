/*
 * Registers AutoMapper maps in both directions between the versioned COI config data request
 * message and the flat unversioned ConfigDataRequest. The message holds the request fields in a
 * nested ConfigDataRequest property. The reverse direction depends on the third map, from the
 * unversioned to the versioned request, to fill that nested property.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.COI
{
    using AutoMapper;
    using AutoMapper.Configuration;

    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.COI;
    using ConfigDataRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataRequest;

    public static class ConfigDataRequestMessageMapping
    {
        /// <summary>
        /// Call this on the configuration expression before a mapper is built from it, since
        /// AutoMapper reads its maps only when building.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Flattens the nested request field by field; ContactlessKernelId is ignored, so no
            // source value is copied into it.
            mapperCfg.CreateMap<ConfigDataRequestMessage, ConfigDataRequest>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataRequest.AcquirerId))
                .ForMember(dst => dst.CommunicationType, opt => opt.MapFrom(src => src.ConfigDataRequest.CommunicationType))
                .ForMember(dst => dst.ConfigDataObject, opt => opt.MapFrom(src => src.ConfigDataRequest.ConfigDataObject))
                .ForMember(dst => dst.ContactlessKernelId, opt => opt.Ignore())
                .ForMember(dst => dst.DataRequestType, opt => opt.MapFrom(src => src.ConfigDataRequest.DataRequestType))
                .ForMember(dst => dst.MerchantId, opt => opt.MapFrom(src => src.ConfigDataRequest.MerchantId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataRequest.MessageNumber))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataRequest.SCId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataRequest.TerminalId));

            // ConfigDataRequest is built from the whole source object through the map below; the
            // container link and extensions stay unset.
            mapperCfg.CreateMap<ConfigDataRequest, ConfigDataRequestMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigDataRequest, opt => opt.MapFrom(src => src));

            // Copies same-named properties, skipping the container link and extensions.
            mapperCfg.CreateMap<ConfigDataRequest, Versioned._0520.Messages.COI.ConfigDataRequest>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
