/*
 * Registers two-way AutoMapper maps between the versioned COI config data request message, which
 * wraps its fields in a nested ConfigDataRequest, and the flat unversioned ConfigDataRequest. The
 * push map flattens by reading each unversioned field from that nested object. The pull map builds
 * the wrapper by mapping the whole flat source into its nested member. That step depends on a
 * second map from the unversioned type to the inner versioned type.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.COI;
using UnversionedMessageTypes = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
using VersionedMessageTypes = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.COI
{
    public static class ConfigDataRequestMessageMapping
    {
        /// <summary>
        /// Adds both directions to the given configuration expression, so it has to run before a
        /// mapper is built from that configuration.
        /// </summary>
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // -------- PUSH DIRECTION -------------------------------------------------------------------
            // Map ConfigDataRequest
            mapperCfg.CreateMap<ConfigDataRequestMessage, UnversionedMessageTypes.COI.ConfigDataRequest>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataRequest.AcquirerId))
                .ForMember(dst => dst.CommunicationType, opt => opt.MapFrom(src => src.ConfigDataRequest.CommunicationType))
                .ForMember(dst => dst.ConfigDataObject, opt => opt.MapFrom(src => src.ConfigDataRequest.ConfigDataObject))
                .ForMember(dst => dst.ContactlessKernelId, opt => opt.MapFrom(src => src.ConfigDataRequest.ContactlessKernelId))
                .ForMember(dst => dst.DataRequestType, opt => opt.MapFrom(src => src.ConfigDataRequest.DataRequestType))
                .ForMember(dst => dst.MerchantId, opt => opt.MapFrom(src => src.ConfigDataRequest.MerchantId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataRequest.MessageNumber))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataRequest.SCId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataRequest.TerminalId));


            // -------- PULL DIRECTION -------------------------------------------------------------------
            // Map ConfigDataRequest
            mapperCfg.CreateMap<UnversionedMessageTypes.COI.ConfigDataRequest, ConfigDataRequestMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigDataRequest, opt => opt.MapFrom(src => src));
            // Fields of the inner type are matched by name, with no ForMember calls.
            // ParentContainer and Ep2Extensions are ignored here and on the wrapper because the
            // flat type has no source for them.
            mapperCfg.CreateMap<UnversionedMessageTypes.COI.ConfigDataRequest, ConfigDataRequest>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
