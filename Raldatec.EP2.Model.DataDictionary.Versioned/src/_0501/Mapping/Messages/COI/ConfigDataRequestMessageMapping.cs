/*
 * Registers AutoMapper maps between the EP2 0501 config data request message and the unversioned
 * internal request, in both directions. On read, the fields of the message's nested
 * ConfigDataRequest element are copied onto one flat internal object. On write, the flat object is
 * wrapped back into the message by a second map for the nested element. Both maps must be
 * registered in the same configuration before it is built.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.COI;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.COI
{
    public static class ConfigDataRequestMessageMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // Every member is read from the nested element. CommunicationType is translated from
            // the 0501-or-less encoding to the internal one. ContactlessKernelId is ignored, so it
            // keeps its default value.
            mapperCfg.CreateMap<ConfigDataRequestMessage, Unversioned.Messages.COI.ConfigDataRequest>()
                .ForMember(dst => dst.AcquirerId, opt => { opt.MapFrom(src => src.ConfigDataRequest.AcquirerId); })
                .ForMember(dst => dst.CommunicationType, opt => { opt.MapFrom(src => Ep2CommunicationTypeConverter.Convert(src.ConfigDataRequest.CommunicationType, Ep2CommunicationTypeConverter.Direction.FromEp2Version0501OrLessToInternal)); })
                .ForMember(dst => dst.ConfigDataObject, opt => { opt.MapFrom(src => src.ConfigDataRequest.ConfigDataObject); })
                .ForMember(dst => dst.ContactlessKernelId, opt => { opt.Ignore(); })
                .ForMember(dst => dst.DataRequestType, opt => { opt.MapFrom(src => src.ConfigDataRequest.DataRequestType); })
                .ForMember(dst => dst.MerchantId, opt => { opt.MapFrom(src => src.ConfigDataRequest.MerchantId); })
                .ForMember(dst => dst.MessageNumber, opt => { opt.MapFrom(src => src.ConfigDataRequest.MessageNumber); })
                .ForMember(dst => dst.SCId, opt => { opt.MapFrom(src => src.ConfigDataRequest.SCId); })
                .ForMember(dst => dst.TerminalId, opt => { opt.MapFrom(src => src.ConfigDataRequest.TerminalId); });

            // MapFrom(src => src) hands the whole flat object to the nested map registered below,
            // so that map must stay in this configuration. ParentContainer and Ep2Extensions are
            // left unset.
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataRequest, ConfigDataRequestMessage>()
                .ForMember(dst => dst.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(dst => dst.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(dst => dst.ConfigDataRequest, opt => { opt.MapFrom(src => src); });

            // Handles the nested part of that mapping. CommunicationType goes back through the
            // converter used on read; the other fields follow AutoMapper's default same-name matching.
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataRequest, Versioned._0501.Messages.COI.ConfigDataRequest>()
                .ForMember(dst => dst.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(dst => dst.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(dst => dst.CommunicationType, opt => { opt.MapFrom(src => Ep2CommunicationTypeConverter.Convert(src.CommunicationType, Ep2CommunicationTypeConverter.Direction.ToEp2Version0501OrLessFromInternal)); });
        }
    }
}
