/*
 * Registers two AutoMapper maps that turn an unversioned ConfigDataResponse into this version's
 * status response and its message wrapper. The wrapper map fills its ConfigDataStatusResponse
 * member from the whole source, which relies on the first map being in the same configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.COI;
using ConfigDataResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataResponse;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.COI
{
    /// <summary>
    /// Class ConfigDataStatusResponseMessageMapping.
    /// </summary>
    public static class ConfigDataStatusResponseMessageMapping
    {
        /// <summary>
        /// Creates the map.
        /// </summary>
        /// <param name="mapperCfg">The mapper configuration.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The two data members are mapped to their "Status" counterparts by explicit MapFrom.
            // ParentContainer and Ep2Extensions are ignored, and any other member is matched by
            // name.
            mapperCfg.CreateMap<ConfigDataResponse, ConfigDataStatusResponse>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.AcquirerInitServerDataStatus, opt => opt.MapFrom(c => c.AcquirerInitServerData))
                .ForMember(x => x.TerminalConfigDataStatus, opt => opt.MapFrom(c => c.TerminalConfigData));

            // The source object itself is mapped into ConfigDataStatusResponse through the map
            // above; the container members are again left unset.
            mapperCfg.CreateMap<ConfigDataResponse, ConfigDataStatusResponseMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigDataStatusResponse, opt => opt.MapFrom(c => c));
        }
    }
}
