/*
 * Registers three AutoMapper maps between the unversioned config data response and its 0720 forms,
 * all into the supplied configuration expression. Unversioned data maps to the 0720 response body,
 * and to the 0720 message envelope, which reuses the body map for its nested response. The reverse
 * map flattens the envelope's nested response back into the unversioned type.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.COI
{
    using AutoMapper;
    using AutoMapper.Configuration;

    

    
    using ConfigDataResponse_0720 = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.COI.ConfigDataResponse;
    using ConfigDataResponse_Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataResponse;
    using ConfigDataResponseMessage_0720 = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.COI.ConfigDataResponseMessage;

    /// <summary>
    /// Static Class for holding all the message mapper definitions of the version 0720.
    /// </summary>
    public static class ConfigDataResponseMessageMapping
    {
        /// <summary>
        /// Method containing message mapper definitions of the version 0720.
        /// </summary>
        /// <param name="mapperCfg">The profile to contain message mapper definitions for the version 0720 .</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Container links and extensions are ignored because the unversioned source carries no
            // counterpart; members not listed are matched by name under AutoMapper's conventions.
            mapperCfg.CreateMap<ConfigDataResponse_Unversioned, ConfigDataResponse_0720>()

				.ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
.ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
				.ForMember(x => x.AcquirerInitServerData, opt => opt.MapFrom(c => c.AcquirerInitServerData))
				.ForMember(x => x.TerminalConfigData, opt => opt.MapFrom(c => c.TerminalConfigData))
				;
            // The whole source object is handed to the nested ConfigDataResponse, so AutoMapper
            // builds that body through the map above, which must be registered in the same
            // configuration.
            mapperCfg.CreateMap<ConfigDataResponse_Unversioned, ConfigDataResponseMessage_0720>()

				.ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
.ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
				.ForMember(x => x.ConfigDataResponse, opt => opt.MapFrom(c => c))
				;
            // Every value is read through the nested ConfigDataResponse; DataRequestType is
            // ignored, so a newly created destination keeps that property's default.
            mapperCfg.CreateMap<ConfigDataResponseMessage_0720, ConfigDataResponse_Unversioned>()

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
