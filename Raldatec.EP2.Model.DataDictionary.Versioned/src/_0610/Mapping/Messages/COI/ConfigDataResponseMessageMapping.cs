/*
 * Registers AutoMapper maps that convert the unversioned config data response to the 0610 wire
 * types and back. The first map converts the response itself. The second wraps the whole
 * unversioned response inside the 0610 message. The third unwraps it by reading each field through
 * the message's inner response.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AcquirerInitServerData6 = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container.AcquirerInitServerData;
using ConfigDataResponse5 = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.COI.ConfigDataResponse;
using ConfigDataResponseMessage6 = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.COI.ConfigDataResponseMessage;
using ConfigDataResponse7 = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataResponse;
using TerminalConfigData7 = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.TerminalConfigData;

using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.COI;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.COI
{
    public static class ConfigDataResponseMessageMapping
    {
        /// <summary>
        /// Only adds maps to the given configuration, so it must run before that configuration is
        /// used to build a mapper.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ParentContainer and Ep2Extensions are ignored, so they keep whatever value the new
            // 0610 object starts with. The two nested containers are converted by whatever maps
            // the configuration holds for their types.
            mapperCfg.CreateMap<ConfigDataResponse7, ConfigDataResponse5>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.AcquirerInitServerData, opt => opt.MapFrom(c => c.AcquirerInitServerData))
                .ForMember(x => x.TerminalConfigData, opt => opt.MapFrom(c => c.TerminalConfigData));

            // The source object itself becomes the inner ConfigDataResponse member, so converting
            // it needs a map from the unversioned response to that member's type, such as the one
            // above.
            mapperCfg.CreateMap<ConfigDataResponse7, ConfigDataResponseMessage6>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigDataResponse, opt => opt.MapFrom(c => c));

            // DataRequestType is ignored, so after the round trip back it stays at its default
            // rather than keeping any earlier value.
            mapperCfg.CreateMap<ConfigDataResponseMessage6, ConfigDataResponse7>()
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
