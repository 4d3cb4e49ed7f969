/*
 * Registers AutoMapper maps between the 0720 SICONFIG ConfigDataRequestMessage wrapper and the
 * unversioned ConfigDataRequest. Going to the unversioned type, fields are lifted out of the
 * wrapper's nested ConfigDataRequest; going back, the whole source becomes that nested element.
 * Call CreateMap on the configuration expression before the mapper is built.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SICONFIG;
using ConfigDataRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataRequest;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.SICONFIG
{
    public static class ConfigDataRequestMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each of the eight listed members is read from the nested request, not from the
            // wrapper itself.
            mapperCfg.CreateMap<ConfigDataRequestMessage, ConfigDataRequest>()
                .ForMember(dest => dest.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataRequest.AcquirerId))
                .ForMember(dest => dest.AID, opt => opt.MapFrom(src => src.ConfigDataRequest.AID))
                .ForMember(dest => dest.ConfigDataObject, opt => opt.MapFrom(src => src.ConfigDataRequest.ConfigDataObject))
                .ForMember(dest => dest.ContactlessKernelId, opt => opt.MapFrom(src => src.ConfigDataRequest.ContactlessKernelId))
                .ForMember(dest => dest.RID, opt => opt.MapFrom(src => src.ConfigDataRequest.RID))
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ConfigDataRequest.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ConfigDataRequest.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataRequest.MessageNumber));


            // MapFrom(src => src) hands the entire unversioned request to the map registered
            // below, which builds the versioned nested element.
            mapperCfg.CreateMap<ConfigDataRequest, ConfigDataRequestMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ConfigDataRequest, opt => opt.MapFrom(src => src));

            // The remaining members are matched by name; ParentContainer and Ep2Extensions have no
            // source, so they are ignored.
            mapperCfg.CreateMap<ConfigDataRequest, Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SICONFIG.ConfigDataRequest>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
