/*
 * Registers AutoMapper maps that convert the unversioned config data response to the _0700
 * response and its message wrapper, and convert the wrapper back again. In the forward direction,
 * the wrapper map passes the whole unversioned object into its ConfigDataResponse member, where
 * the payload map fills it. Both forward maps leave ParentContainer and Ep2Extensions unset.
 * CreateMap has to run on the configuration expression before a mapper is built from it; otherwise
 * those conversions are not configured.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.COI;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.COI
{
    /// <summary>
    /// This is the Automapper mapping for the Config data response message between unversioned and _0700.
    /// </summary>
    public static class ConfigDataResponseMessageMapping
    {
        /// <summary>
        /// Create the mapping of the ConfigDataResponse and ConfigDataResponseMessage.
        /// </summary>
        /// <param name="mapperCfg">Mapper configuration</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ConfigDataResponse
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataResponse, Versioned._0700.Messages.COI.ConfigDataResponse>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.AcquirerInitServerData, opt => opt.MapFrom(c => c.AcquirerInitServerData))
                .ForMember(x => x.TerminalConfigData, opt => opt.MapFrom(c => c.TerminalConfigData));

            // ConfigDataResponseMessage
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataResponse, Versioned._0700.Messages.COI.ConfigDataResponseMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigDataResponse, opt => opt.MapFrom(c => c));

            // The reverse map flattens the wrapper by reading each listed field through
            // src.ConfigDataResponse. For example, a message whose
            // ConfigDataResponse.MessageNumber is 5 yields an unversioned response with
            // MessageNumber 5. DataRequestType is ignored, so AutoMapper does not assign it from
            // the message.
            mapperCfg.CreateMap<Versioned._0700.Messages.COI.ConfigDataResponseMessage, Unversioned.Messages.COI.ConfigDataResponse>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataResponse.AcquirerId))
                .ForMember(dst => dst.AcquirerInitServerData, opt => opt.MapFrom(src => src.ConfigDataResponse.AcquirerInitServerData))
                .ForMember(dst => dst.AdminData, opt => opt.MapFrom(src => src.ConfigDataResponse.AdminData))
                .ForMember(dst => dst.DataRequestType, opt => opt.Ignore())
                .ForMember(dst => dst.ListOfAids, opt => opt.MapFrom(src => src.ConfigDataResponse.ListOfAids))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataResponse.MessageNumber))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataResponse.SCId))
                .ForMember(dst => dst.TerminalConfigData, opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalConfigData));
        }
    }
}
