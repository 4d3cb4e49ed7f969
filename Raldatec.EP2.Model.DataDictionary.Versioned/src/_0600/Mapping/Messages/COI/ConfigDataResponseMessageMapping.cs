/*
 * Registers three AutoMapper maps for the COI config data response between the unversioned model
 * and the 0600 versioned model. One map converts the flat unversioned response into the versioned
 * response, and one wraps it in the versioned message. The third unwraps a versioned message back
 * into the flat unversioned response.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.COI;
using VersionedUnversioned = Raldatec.EP2.Model.DataDictionary.Versioned._0600;
using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;



namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.COI
{

    public static class ConfigDataResponseMessageMapping
    {

        /// <summary>
        /// Adds map definitions to the given configuration, so it must run before a mapper is built
        /// from that configuration.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ParentContainer and Ep2Extensions are ignored, so the source never fills them, while
            // the two nested data members are mapped explicitly.
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataResponse, VersionedUnversioned.Messages.COI.ConfigDataResponse>()
                      .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                      .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                      .ForMember(x => x.AcquirerInitServerData, opt => opt.MapFrom(c => c.AcquirerInitServerData))
                      .ForMember(x => x.TerminalConfigData, opt => opt.MapFrom(c => c.TerminalConfigData));
              
            // Mapping the whole source object into ConfigDataResponse reuses the map above, so the
            // wrapper's inner response matches a direct flat-to-versioned conversion.
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataResponse, VersionedUnversioned.Messages.COI.ConfigDataResponseMessage>()
                      .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                      .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                      .ForMember(x => x.ConfigDataResponse, opt => opt.MapFrom(c => c));

            // Every mapped member is read from the inner ConfigDataResponse, and DataRequestType
            // is ignored, so the message never sets it.
            mapperCfg.CreateMap<VersionedUnversioned.Messages.COI.ConfigDataResponseMessage, Unversioned.Messages.COI.ConfigDataResponse>()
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
