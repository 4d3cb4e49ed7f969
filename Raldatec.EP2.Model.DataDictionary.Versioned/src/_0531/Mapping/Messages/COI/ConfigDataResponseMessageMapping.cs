/*
 * Registers AutoMapper maps between the unversioned ConfigDataResponse and the _0531 versioned
 * response and message types. Two maps go from unversioned to versioned, and the message map nests
 * the response map. A third map flattens the message back into the unversioned type. Call
 * CreateMap on the configuration before the mapper is built from it.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.COI
{
    public static class ConfigDataResponseMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Maps unversioned to versioned response. The container link and extensions are left
            // unset, so any caller that needs them must fill them in afterwards.
            mapperCfg.CreateMap<ConfigDataResponse, Model.DataDictionary.Versioned._0531.Messages.COI.ConfigDataResponse>()
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(x => x.AcquirerInitServerData, opt => opt.MapFrom(c => c.AcquirerInitServerData))
                .ForMember(x => x.TerminalConfigData, opt => opt.MapFrom(c => c.TerminalConfigData));
            
            // The whole source object becomes the inner ConfigDataResponse, which AutoMapper fills
            // through the response map above.
            mapperCfg.CreateMap<ConfigDataResponse, Model.DataDictionary.Versioned._0531.Messages.COI.ConfigDataResponseMessage>()
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(x => x.ConfigDataResponse, opt => opt.MapFrom(c => c));

            // Reads each field from the inner response. DataRequestType is ignored, so it keeps
            // the destination's existing or default value.
            mapperCfg.CreateMap<Model.DataDictionary.Versioned._0531.Messages.COI.ConfigDataResponseMessage, ConfigDataResponse>()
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
