/*
 * Registers AutoMapper maps that convert between the versioned SICONFIG config data request
 * message, which wraps its fields in a nested ConfigDataRequest, and the flat unversioned
 * ConfigDataRequest, in both directions.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

using UnversionedItems = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.SICONFIG
{
    public static class ConfigDataRequestMessageMapping
    {
        /// <summary>
        /// Only adds maps to the given configuration; they take effect once the caller builds a
        /// mapper from it.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Flattening: each unversioned field is read from the message's nested
            // ConfigDataRequest object.
            mapperCfg.CreateMap<ConfigDataRequestMessage, UnversionedItems.ConfigDataRequest>()
                .ForMember(dest => dest.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataRequest.AcquirerId))
                .ForMember(dest => dest.AID, opt => opt.MapFrom(src => src.ConfigDataRequest.AID))
                .ForMember(dest => dest.ConfigDataObject, opt => opt.MapFrom(src => src.ConfigDataRequest.ConfigDataObject))
                .ForMember(dest => dest.ContactlessKernelId, opt => opt.MapFrom(src => src.ConfigDataRequest.ContactlessKernelId))
                .ForMember(dest => dest.RID, opt => opt.MapFrom(src => src.ConfigDataRequest.RID))
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ConfigDataRequest.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ConfigDataRequest.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataRequest.MessageNumber));

            // Reverse direction: the whole unversioned object becomes the source for the nested
            // ConfigDataRequest, which AutoMapper converts using the map registered below.
            mapperCfg.CreateMap<UnversionedItems.ConfigDataRequest, ConfigDataRequestMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ConfigDataRequest, opt => opt.MapFrom(src => src));

            // Serves the nested mapping above; the container-link and extension members are never
            // filled from the unversioned data.
            mapperCfg.CreateMap<UnversionedItems.ConfigDataRequest, ConfigDataRequest>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
