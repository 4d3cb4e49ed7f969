/*
 * Registers three AutoMapper maps between the versioned COI config data request message and the
 * unversioned request model. The outbound map flattens the message's nested ConfigDataRequest into
 * the unversioned object. The inbound map rebuilds the wrapper by mapping the whole unversioned
 * object into its nested ConfigDataRequest. That nested step needs the third map, from the
 * unversioned request to the versioned ConfigDataRequest.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.COI;
using UnversionedCoi = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.COI
{
    public static class ConfigDataRequestMessageMapping
    {

        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each destination member is read one level down through src.ConfigDataRequest.
            mapperCfg.CreateMap<ConfigDataRequestMessage, UnversionedCoi.ConfigDataRequest>()
            .ForMember(dst => dst.AcquirerId, opt => { opt.MapFrom(src => src.ConfigDataRequest.AcquirerId); })
            .ForMember(dst => dst.CommunicationType, opt => { opt.MapFrom(src => src.ConfigDataRequest.CommunicationType); })
            .ForMember(dst => dst.ConfigDataObject, opt => { opt.MapFrom(src => src.ConfigDataRequest.ConfigDataObject); })
            .ForMember(dst => dst.ContactlessKernelId, opt => { opt.MapFrom(src => src.ConfigDataRequest.ContactlessKernelId); })
            .ForMember(dst => dst.DataRequestType, opt => { opt.MapFrom(src => src.ConfigDataRequest.DataRequestType); })
            .ForMember(dst => dst.MerchantId, opt => { opt.MapFrom(src => src.ConfigDataRequest.MerchantId); })
            .ForMember(dst => dst.MessageNumber, opt => { opt.MapFrom(src => src.ConfigDataRequest.MessageNumber); })
            .ForMember(dst => dst.SCId, opt => { opt.MapFrom(src => src.ConfigDataRequest.SCId); })
            .ForMember(dst => dst.TerminalId, opt => { opt.MapFrom(src => src.ConfigDataRequest.TerminalId); });

            // ParentContainer and Ep2Extensions have no unversioned counterpart, so they are
            // ignored to keep configuration validation from reporting them as unmapped.
            mapperCfg.CreateMap<UnversionedCoi.ConfigDataRequest, ConfigDataRequestMessage>()
            .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
            .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
            .ForMember(dst => dst.ConfigDataRequest, opt => { opt.MapFrom(src => src); });

            // Remaining members map by matching names.
            mapperCfg.CreateMap<UnversionedCoi.ConfigDataRequest, ConfigDataRequest>()
            .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
            .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
