/*
 * Registers two AutoMapper maps from the unversioned ConfigDataResponse. One goes to the status
 * body, and one goes to the message wrapper, whose body is filled by mapping the same source
 * object through the first map. CreateMap must run on the configuration before a mapper is built
 * from it.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.COI;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.COI
{
    public static class ConfigDataStatusResponseMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ParentContainer and Ep2Extensions are ignored and stay unset. The two data fields
            // map onto their Status-named counterparts.
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataResponse, ConfigDataStatusResponse>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.AcquirerInitServerDataStatus, opt => opt.MapFrom(c =>
                    c.AcquirerInitServerData))
                .ForMember(x => x.TerminalConfigDataStatus, opt => opt.MapFrom(c =>
                    c.TerminalConfigData));

            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataResponse, ConfigDataStatusResponseMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigDataStatusResponse, opt => opt.MapFrom(c =>
                    c));
        }
    }
}
