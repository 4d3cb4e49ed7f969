/*
 * Registers three AutoMapper maps between the unversioned COI ConfigDataResponse and its 0510
 * versioned forms: the plain response, a message that wraps it, and the path from that message
 * back to the unversioned type. The wrapper map depends on the plain map, so both must be
 * registered in the same configuration before the mapper is built.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.COI
{
    /// <summary>
    /// ConfigDataResponseMessage
    /// </summary>
    public static class ConfigDataResponseMessageMapping
    {
        /// <summary>
        /// AutoMapper configuration for the dataobjects
        /// </summary>
        /// <param name="mapperCfg">configuration object</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ParentContainer and Ep2Extensions are ignored, so they are not filled from the
            // source. The remaining members are matched by name, and the two explicit MapFrom
            // calls point at same-named source members.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataResponse, Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.COI.ConfigDataResponse>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.AcquirerInitServerData, opt => opt.MapFrom(c => c.AcquirerInitServerData))
                .ForMember(x => x.TerminalConfigData, opt => opt.MapFrom(c => c.TerminalConfigData));

            // MapFrom(c => c) hands the whole unversioned object to the ConfigDataResponse member,
            // which AutoMapper then converts using the map above.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataResponse, Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.COI.ConfigDataResponseMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigDataResponse, opt => opt.MapFrom(c => c));

            // The reverse map reads each value from the nested ConfigDataResponse rather than from
            // the message itself. DataRequestType is ignored, so it keeps the destination's
            // existing or default value.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.COI.ConfigDataResponseMessage, Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataResponse>()
                .ForMember(dst => dst.AcquirerId, opt =>
                                                          opt.MapFrom(src => src.ConfigDataResponse.AcquirerId))
                                                          .ForMember(dst => dst.AcquirerInitServerData, opt =>
                                                          opt.MapFrom(src => src.ConfigDataResponse.AcquirerInitServerData))
                .ForMember(dst => dst.AdminData, opt => opt.MapFrom(src => src.ConfigDataResponse.AdminData))
                .ForMember(dst => dst.DataRequestType, opt => opt.Ignore())
                .ForMember(dst => dst.ListOfAids, opt => opt.MapFrom(src => src.ConfigDataResponse.ListOfAids))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataResponse.MessageNumber))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataResponse.SCId))
                .ForMember(dst => dst.TerminalConfigData, opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalConfigData));
        }
    }
}
