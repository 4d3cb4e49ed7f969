/*
 * Registers two AutoMapper maps from the unversioned config data response. One targets the status
 * response body, mapping AcquirerInitServerData and TerminalConfigData onto their Status members.
 * The other targets the message wrapper.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.COI;
using UnversionedConfigDataResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataResponse;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.COI
{
    public static class ConfigDataStatusResponseMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<UnversionedConfigDataResponse, ConfigDataStatusResponse>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.AcquirerInitServerDataStatus, opt => opt.MapFrom(c => c.AcquirerInitServerData))
                .ForMember(x => x.TerminalConfigDataStatus, opt => opt.MapFrom(c => c.TerminalConfigData));

            mapperCfg.CreateMap<UnversionedConfigDataResponse, ConfigDataStatusResponseMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigDataStatusResponse, opt => opt.MapFrom(c => c));
        }
    }
}
