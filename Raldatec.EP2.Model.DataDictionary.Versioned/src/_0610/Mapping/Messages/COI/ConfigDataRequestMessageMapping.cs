/*
 * Registers two-way AutoMapper maps between the 0610 COI config data request message and the
 * unversioned ConfigDataRequest. The versioned message carries its fields in a nested
 * ConfigDataRequest: the first map copies them out of it, and the second builds it from the whole
 * unversioned object. The third map does that nested conversion. The maps must be added to the
 * configuration before the mapper is built from it.
 */
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.COI
{
    public static class ConfigDataRequestMessageMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
#pragma warning disable CS0618 // Type or member is obsolete
            // Each field is read from the nested request. ContactlessKernelId is ignored, so after
            // mapping it keeps the destination's existing value, the default on a newly created
            // object.
            mapperCfg.CreateMap<
                    DataDictionary.Versioned._0610.Messages.COI.ConfigDataRequestMessage, 
                    DataDictionary.Unversioned.Messages.COI.ConfigDataRequest>()
                .ForMember(
                    dst => dst.AcquirerId,
                    opt => opt.MapFrom(src => src.ConfigDataRequest.AcquirerId))
                .ForMember(
                    dst => dst.CommunicationType,
                    opt => opt.MapFrom(src => src.ConfigDataRequest.CommunicationType))
                .ForMember(
                    dst => dst.ConfigDataObject,
                    opt => opt.MapFrom(src => src.ConfigDataRequest.ConfigDataObject))
                .ForMember(
                    dst => dst.ContactlessKernelId,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.DataRequestType,
                    opt => opt.MapFrom(src => src.ConfigDataRequest.DataRequestType))
                .ForMember(
                    dst => dst.MerchantId,
                    opt => opt.MapFrom(src => src.ConfigDataRequest.MerchantId))
                .ForMember(
                    dst => dst.MessageNumber,
                    opt => opt.MapFrom(src => src.ConfigDataRequest.MessageNumber))
                .ForMember(
                    dst => dst.SCId,
                    opt => opt.MapFrom(src => src.ConfigDataRequest.SCId))
                .ForMember(
                    dst => dst.TerminalId,
                    opt => opt.MapFrom(src => src.ConfigDataRequest.TerminalId));


            // Passing the whole source to ConfigDataRequest makes AutoMapper convert it with the
            // map registered below. ParentContainer and Ep2Extensions are ignored and stay unset.
            mapperCfg.CreateMap<
                    DataDictionary.Unversioned.Messages.COI.ConfigDataRequest,
                    DataDictionary.Versioned._0610.Messages.COI.ConfigDataRequestMessage>()
            .ForMember(
                dst => dst.ParentContainer,
                opt => opt.Ignore())
            .ForMember(
                dst => dst.Ep2Extensions,
                opt => opt.Ignore())
            .ForMember(
                dst => dst.ConfigDataRequest,
                opt => opt.MapFrom(src => src));

            // Members not listed here are matched by name. The two ignored members are excluded,
            // so configuration validation does not report them as unmapped.
            mapperCfg.CreateMap<
                    DataDictionary.Unversioned.Messages.COI.ConfigDataRequest,
                    DataDictionary.Versioned._0610.Messages.COI.ConfigDataRequest>()
                .ForMember(
                    dst => dst.ParentContainer,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.Ep2Extensions,
                    opt => opt.Ignore());

#pragma warning restore CS0618 // Type or member is obsolete
        }
    }
}
