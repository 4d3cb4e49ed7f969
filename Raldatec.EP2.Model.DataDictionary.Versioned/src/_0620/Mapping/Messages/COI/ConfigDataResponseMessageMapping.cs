/*
 * Registers three AutoMapper maps for the ConfigDataResponse message on the configuration passed
 * in. One map goes from the unversioned response to the 0620 response body. A second wraps the
 * unversioned response in the 0620 message by nesting it as that body. A third flattens the 0620
 * message back into the unversioned response.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.COI
{
    /// <summary>
    /// Defines the mapping for the ConfigDataResponse message.
    /// </summary>
    public static class ConfigDataResponseMessageMapping
    {
        /// <summary>
        /// Maps the ConfigDataResponse message between the unversioned and the versioned model.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ParentContainer and Ep2Extensions are ignored, so the mapper leaves them unset on
            // the versioned body.
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataResponse, _0620.Messages.COI.ConfigDataResponse>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.AcquirerInitServerData, opt => opt.MapFrom(c => c.AcquirerInitServerData))
                .ForMember(x => x.TerminalConfigData, opt => opt.MapFrom(c => c.TerminalConfigData));

            // Mapping the whole source into ConfigDataResponse makes AutoMapper use the body map
            // above for the nested member, so both maps must be in the same configuration.
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataResponse, _0620.Messages.COI.ConfigDataResponseMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigDataResponse, opt => opt.MapFrom(c => c));

            // Each member is read from the nested ConfigDataResponse body, and DataRequestType is
            // ignored, so it keeps its default on the result.
            mapperCfg.CreateMap<_0620.Messages.COI.ConfigDataResponseMessage, Unversioned.Messages.COI.ConfigDataResponse>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataResponse.AcquirerId))
                .ForMember(dst => dst.AcquirerInitServerData, opt => opt.MapFrom(src => src.ConfigDataResponse.AcquirerInitServerData))
                .ForMember(dst => dst.AdminData, opt => opt.MapFrom(src => src.ConfigDataResponse.AdminData))
                .ForMember(dst => dst.DataRequestType, opt => opt.Ignore())
                .ForMember(dst => dst.ListOfAids, opt => opt.MapFrom(src => src.ConfigDataResponse.ListOfAids))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataResponse.MessageNumber))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataResponse.SCId))
                .ForMember(dst => dst.TerminalConfigData, opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalConfigData))
                ;
        }
    }
}
