/*
 * Registers two AutoMapper maps from the unversioned config data response. The first fills the
 * inner status response and maps the acquirer and terminal data onto their status-named members.
 * The second builds the message by mapping the whole source onto its inner response member, which
 * AutoMapper resolves with the first map.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.COI;
using AutoMapper;
using AutoMapper.Configuration;
using util = Raldatec.EP2.Model.DataDictionary.Unversioned;
using domain = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.COI
{
    public static class ConfigDataStatusResponseMessageMapping
    {

        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
           
            mapperCfg.CreateMap<domain.ConfigDataResponse, ConfigDataStatusResponse>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.AcquirerInitServerDataStatus, opt=> opt.MapFrom(c => c.AcquirerInitServerData))
                .ForMember(x => x.TerminalConfigDataStatus, opt=> opt.MapFrom(c => c.TerminalConfigData));

            // Ignoring ParentContainer and Ep2Extensions in both maps stops AutoMapper
            // configuration validation from reporting them as unmapped.
            mapperCfg.CreateMap<domain.ConfigDataResponse, ConfigDataStatusResponseMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigDataStatusResponse, opt => opt.MapFrom(c => c));
        }

        
    }
}
