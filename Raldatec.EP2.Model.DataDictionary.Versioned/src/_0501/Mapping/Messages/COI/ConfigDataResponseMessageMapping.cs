/*
 * Registers AutoMapper maps between the unversioned ConfigDataResponse and the 0501 versioned
 * response body and its message wrapper. Outbound, the unversioned object fills the versioned
 * body, and the wrapper reuses that map for its nested body. Inbound, the wrapper is flattened
 * back by reading each listed field from its nested body.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using UnversionedModel = Raldatec.EP2.Model.DataDictionary.Unversioned;
using UnversionedMessages = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;

using VersionedMessages = Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.COI;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.COI
{
    public static class ConfigDataResponseMessageMapping
    {
        /// <summary>
        /// Must run on the configuration before the mapper is built.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Members not listed are matched by name. ParentContainer and Ep2Extensions are
            // ignored, so they keep the destination's defaults.
            mapperCfg.CreateMap<UnversionedMessages.ConfigDataResponse,
                VersionedMessages.ConfigDataResponse>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.AcquirerInitServerData, opt => opt.MapFrom(src => src.AcquirerInitServerData))
                .ForMember(dst => dst.TerminalConfigData, opt => opt.MapFrom(src => src.TerminalConfigData));

            // Mapping ConfigDataResponse from the whole source makes AutoMapper apply the map
            // above to build the nested body.
            mapperCfg.CreateMap<UnversionedMessages.ConfigDataResponse,
                VersionedMessages.ConfigDataResponseMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigDataResponse, opt => opt.MapFrom(src => src));

            // DataRequestType is ignored, so after a round trip it holds the unversioned type's
            // default rather than the value it started with.
            mapperCfg.CreateMap<VersionedMessages.ConfigDataResponseMessage,
                UnversionedMessages.ConfigDataResponse>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataResponse.AcquirerId))
                .ForMember(dst => dst.AcquirerInitServerData, opt => opt.MapFrom(src => src.ConfigDataResponse.AcquirerInitServerData))
                .ForMember(dst => dst.AdminData, opt => opt.MapFrom(src => src.ConfigDataResponse.AdminData))
                .ForMember(dst => dst.DataRequestType, opt => opt.Ignore())
                .ForMember(dst => dst.ListOfAids, opt => opt.MapFrom(src => src.ConfigDataResponse.ListOfAids))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataResponse.MessageNumber))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataResponse.SCId))
                .ForMember(dst => dst.TerminalConfigData, opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalConfigData));
        }
    }
}
