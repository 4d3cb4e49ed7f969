/*
 * Registers two-way AutoMapper mappings between the versioned ConfigDataRequestMessage wrapper and
 * the unversioned ConfigDataRequest model. The wrapper holds its fields in an inner
 * ConfigDataRequest element. The forward map flattens that element's fields, and the reverse map
 * rebuilds the element from the whole unversioned object. CreateMap must run on the configuration
 * before a mapper is built from it.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.SICONFIG;


using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.SICONFIG
{
    using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
    /// <summary>
    /// Mappings for the ConfigDataRequest message element
    /// </summary>
    public static class ConfigDataRequestMessageMapping
    {
        /// <summary>
        /// Create AutoMapper mappings for this version
        /// </summary>
        /// <param name="mapperCfg"></param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each value is read from the inner src.ConfigDataRequest element. ContactlessKernelId
            // is ignored, so it keeps its default after mapping.
            mapperCfg.CreateMap<ConfigDataRequestMessage, Unversioned.ConfigDataRequest>()
                .ForMember(dest => dest.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataRequest.AcquirerId))
                .ForMember(dest => dest.AID, opt => opt.MapFrom(src => src.ConfigDataRequest.AID))
                .ForMember(dest => dest.ConfigDataObject, opt => opt.MapFrom(src => src.ConfigDataRequest.ConfigDataObject))
                .ForMember(dest => dest.ContactlessKernelId, opt => opt.Ignore())
                .ForMember(dest => dest.RID, opt => opt.MapFrom(src => src.ConfigDataRequest.RID))
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ConfigDataRequest.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ConfigDataRequest.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataRequest.MessageNumber))
                ;

            // The whole unversioned source is mapped into the nested ConfigDataRequest property,
            // which relies on the map registered below.
            mapperCfg.CreateMap<Unversioned.ConfigDataRequest, ConfigDataRequestMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ConfigDataRequest, opt => opt.MapFrom(src => src))
                ;

            // Members are matched by name, and the two container fields are ignored so they stay
            // at their defaults.
            mapperCfg.CreateMap<Unversioned.ConfigDataRequest, ConfigDataRequest>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                ;
        }
    }
}
