/*
 * Registers two AutoMapper maps from the unversioned config data response. One builds the status
 * response body, filling its status members from the acquirer init server data and terminal config
 * data. The other builds the message wrapper.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.COI;
using ConfigDataResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataResponse;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.COI
{
    /// <summary>
    ///     This class is responsible for converting the unversioned CONFIG_DATA_RESPONSE_MESSAGE
    ///     to a versioned ConfigDataStatusResponseMessage.
    /// </summary>
    public static class ConfigDataStatusResponseMessageMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // Ignoring ParentContainer and Ep2Extensions leaves them unset, and AutoMapper
            // configuration validation will not report them as unmapped.
            mapperCfg.CreateMap<ConfigDataResponse, ConfigDataStatusResponse>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.AcquirerInitServerDataStatus, opt => opt.MapFrom(c => c.AcquirerInitServerData))
                .ForMember(x => x.TerminalConfigDataStatus, opt => opt.MapFrom(c => c.TerminalConfigData));

            // MapFrom(c => c) passes the whole source to the map registered above, so both maps
            // must be on the same configuration.
            mapperCfg.CreateMap<ConfigDataResponse, ConfigDataStatusResponseMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigDataStatusResponse, opt => opt.MapFrom(c => c));
        }
    }
}
