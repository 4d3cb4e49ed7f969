/*
 * Registers two AutoMapper maps from the unversioned config data response to the versioned status
 * types. The message map fills its ConfigDataStatusResponse member from the whole source object,
 * which relies on the first map being in the same configuration. ParentContainer and Ep2Extensions
 * are ignored in both maps, so they stay unset and are not reported as unmapped members.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.COI
{
    public static class ConfigDataStatusResponseMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The two status properties read from source properties with different names, so they
            // need an explicit MapFrom.
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataResponse, ConfigDataStatusResponse>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.AcquirerInitServerDataStatus, opt => opt.MapFrom(c => c.AcquirerInitServerData))
				.ForMember(x => x.TerminalConfigDataStatus, opt => opt.MapFrom(c => c.TerminalConfigData));

            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataResponse, ConfigDataStatusResponseMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigDataStatusResponse, opt => opt.MapFrom(c => c));
        }
    }
}
