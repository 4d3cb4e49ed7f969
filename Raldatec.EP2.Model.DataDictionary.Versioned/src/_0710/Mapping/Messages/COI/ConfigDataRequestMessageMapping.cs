/*
 * Registers AutoMapper conversions between the versioned message form of a configuration data
 * request and its unversioned model, in both directions. The versioned message wraps the request
 * fields in a nested ConfigDataRequest object, which the unversioned model holds directly. Mapping
 * toward the versioned form depends on the third map for that nested object, so all three must be
 * registered on the same configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.COI
{
    using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;
    using Versioned = Raldatec.EP2.Model.DataDictionary.Versioned._0710;
    public static class ConfigDataRequestMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Flattens the message: each unversioned field is read from the matching field of the
            // nested request.
            mapperCfg.CreateMap<Versioned.Messages.COI.ConfigDataRequestMessage, Unversioned.Messages.COI.ConfigDataRequest>()
                .ForMember(dst => dst.AcquirerId, opt =>
                    opt.MapFrom(src => src.ConfigDataRequest.AcquirerId))
                .ForMember(dst => dst.CommunicationType, opt =>
                    opt.MapFrom(src => src.ConfigDataRequest.CommunicationType))
                .ForMember(dst => dst.ConfigDataObject, opt =>
                    opt.MapFrom(src => src.ConfigDataRequest.ConfigDataObject))
                .ForMember(dst => dst.ContactlessKernelId, opt =>
                    opt.MapFrom(src => src.ConfigDataRequest.ContactlessKernelId))
                .ForMember(dst => dst.DataRequestType, opt =>
                    opt.MapFrom(src => src.ConfigDataRequest.DataRequestType))
                .ForMember(dst => dst.MerchantId, opt =>
                    opt.MapFrom(src => src.ConfigDataRequest.MerchantId))
                .ForMember(dst => dst.MessageNumber, opt =>
                    opt.MapFrom(src => src.ConfigDataRequest.MessageNumber))
                .ForMember(dst => dst.SCId, opt =>
                    opt.MapFrom(src => src.ConfigDataRequest.SCId))
                .ForMember(dst => dst.TerminalId, opt =>
                    opt.MapFrom(src => src.ConfigDataRequest.TerminalId));
            // Passing the whole source to ConfigDataRequest makes AutoMapper apply the
            // unversioned-to-versioned request map registered below. ParentContainer and
            // Ep2Extensions have no unversioned counterpart, so the mapper leaves them unset.
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataRequest, Versioned.Messages.COI.ConfigDataRequestMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigDataRequest, opt =>
                    opt.MapFrom(src => src))
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
            // Fields not listed here are matched by name, AutoMapper's default convention.
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataRequest,Versioned.Messages.COI.ConfigDataRequest>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());


        }
    }
}
