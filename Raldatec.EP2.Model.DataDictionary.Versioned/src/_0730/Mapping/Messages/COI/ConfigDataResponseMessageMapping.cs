/*
 * Registers three AutoMapper maps between the unversioned config-data response and its 0730
 * versioned forms. The first map gives the versioned response. The second wraps the same
 * unversioned object in a ConfigDataResponseMessage, and the third unwraps such a message back.
 * The wrapping map's inner member uses the first map, so all three must go into the same
 * configuration before a mapper is built from it.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.COI;
using ConfigDataResponse = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.COI.ConfigDataResponse;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.COI
{
    public static class ConfigDataResponseMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ParentContainer and Ep2Extensions are ignored, so mapping leaves them unset and the
            // caller must fill them in.
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataResponse,
                    Versioned._0730.Messages.COI.ConfigDataResponse>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.AcquirerInitServerData, opt => opt.MapFrom(c => c.AcquirerInitServerData))
                .ForMember(x => x.TerminalConfigData, opt => opt.MapFrom(c => c.TerminalConfigData));

            // MapFrom(c => c) passes the whole source to the inner ConfigDataResponse member,
            // which AutoMapper fills through the first map.
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataResponse, ConfigDataResponseMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigDataResponse, opt => opt.MapFrom(c => c));

            // Each field is read from the wrapped inner response. DataRequestType is ignored, so
            // mapping does not set it.
            mapperCfg.CreateMap<ConfigDataResponseMessage, Unversioned.Messages.COI.ConfigDataResponse>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataResponse.AcquirerId))
                .ForMember(dst => dst.AcquirerInitServerData,
                    opt => opt.MapFrom(src => src.ConfigDataResponse.AcquirerInitServerData))
                .ForMember(dst => dst.AdminData, opt => opt.MapFrom(src => src.ConfigDataResponse.AdminData))
                .ForMember(dst => dst.DataRequestType, opt => opt.Ignore())
                .ForMember(dst => dst.ListOfAids, opt => opt.MapFrom(src => src.ConfigDataResponse.ListOfAids))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataResponse.MessageNumber))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataResponse.SCId))
                .ForMember(dst => dst.TerminalConfigData,
                    opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalConfigData));
        }
    }
}
