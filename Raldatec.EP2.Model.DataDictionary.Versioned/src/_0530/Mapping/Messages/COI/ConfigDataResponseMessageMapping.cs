/*
 * Registers three AutoMapper maps that convert the unversioned ConfigDataResponse to and from its
 * version 0530 forms. The first map converts it into the versioned ConfigDataResponse, the second
 * wraps it in a ConfigDataResponseMessage, and the third unwraps a message back into the
 * unversioned type. The wrapping map depends on the first one, because AutoMapper uses that map to
 * convert the inner object.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.COI;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.COI
{
    public static class ConfigDataResponseMessageMapping
    {
        public static void CreateMap(
            MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<global::Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataResponse,
                    global::Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.COI.ConfigDataResponse>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.AcquirerInitServerData, opt => opt.MapFrom(c => c.AcquirerInitServerData))
                .ForMember(x => x.TerminalConfigData, opt => opt.MapFrom(c => c.TerminalConfigData))
                ;

            mapperCfg.CreateMap<global::Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataResponse, ConfigDataResponseMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigDataResponse, opt => opt.MapFrom(c => c));

            // Reads each field from the inner ConfigDataResponse rather than from the message
            // itself. This makes it the reverse of the wrapping map.
            mapperCfg.CreateMap<ConfigDataResponseMessage, global::Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataResponse>()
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
