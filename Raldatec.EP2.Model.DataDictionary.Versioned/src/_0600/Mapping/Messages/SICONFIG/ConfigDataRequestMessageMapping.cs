/*
 * Converts EP2 configuration-data requests in both directions between the 0600 versioned message
 * model and the unversioned model by registering AutoMapper maps. The versioned wrapper holds its
 * fields in a nested ConfigDataRequest object, while the unversioned request holds them directly.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.SICONFIG
{
    using AutoMapper;
    using AutoMapper.Configuration;
    using Unversioned = DataDictionary.Unversioned.Messages.SICONFIG;
    using DataDictionary.Versioned._0600.Messages.SICONFIG;

    public static class ConfigDataRequestMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            #region Versioned -> Unversioned
            // Each destination field is read from the wrapper's nested ConfigDataRequest rather
            // than from the wrapper itself.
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
            #endregion Versioned -> Unversioned

            #region Unversioned -> Versioned
            mapperCfg.CreateMap<Unversioned.ConfigDataRequest, ConfigDataRequestMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ConfigDataRequest, opt => opt.MapFrom(src => src))
                ;
            #endregion Unversioned -> Versioned

            #region Unversioned -> Versioned
            // Members not named here are matched by name. The ignored container and extension
            // members have no unversioned source, so the mapper leaves them unset.
            mapperCfg.CreateMap<Unversioned.ConfigDataRequest, ConfigDataRequest>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                ;
            #endregion Unversioned -> Versioned
        }
    }
}
