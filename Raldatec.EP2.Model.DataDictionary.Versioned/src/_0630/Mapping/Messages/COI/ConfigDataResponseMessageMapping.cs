/*
 * Registers three AutoMapper maps that convert the unversioned COI config data response to and
 * from its 0630 versioned forms. On the way out, the first map turns the internal response into
 * the nested message and the third wraps it in the container; the third map's ConfigDataResponse
 * member takes the whole source, so it reuses the first map. On the way in, the second map
 * flattens the container by reading each member from its nested ConfigDataResponse.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.COI
{
    public static class ConfigDataResponseMessageMapping
    {
        /// <summary>
        /// Must run on the configuration before the mapper is built. Both outgoing maps ignore
        /// ParentContainer and Ep2Extensions, so these keep whatever the destination object holds
        /// after construction. The inbound map ignores DataRequestType, which stays at its default.
        /// Members the first map does not name are matched by name.
        /// </summary>
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // Internal message class to external message class
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataResponse, _0630.Messages.COI.ConfigDataResponse>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.AcquirerInitServerData, opt => opt.MapFrom(c => c.AcquirerInitServerData))
                .ForMember(x => x.TerminalConfigData, opt => opt.MapFrom(c => c.TerminalConfigData));

            // External message class to internal message class
            mapperCfg.CreateMap<Versioned._0630.Messages.COI.ConfigDataResponseMessage, Unversioned.Messages.COI.ConfigDataResponse>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataResponse.AcquirerId))
                .ForMember(dst => dst.AcquirerInitServerData, opt => opt.MapFrom(src => src.ConfigDataResponse.AcquirerInitServerData))
                .ForMember(dst => dst.AdminData, opt => opt.MapFrom(src => src.ConfigDataResponse.AdminData))
                .ForMember(dst => dst.DataRequestType, opt => opt.Ignore())
                .ForMember(dst => dst.ListOfAids, opt => opt.MapFrom(src => src.ConfigDataResponse.ListOfAids))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataResponse.MessageNumber))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataResponse.SCId))
                .ForMember(dst => dst.TerminalConfigData, opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalConfigData));

            // Internal message class to external container class
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataResponse, _0630.Messages.COI.ConfigDataResponseMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigDataResponse, opt => opt.MapFrom(c => c));
        }
    }
}
