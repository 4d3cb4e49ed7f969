/*
 * Registers two AutoMapper maps from the unversioned ConfigDataResponse to the 0620 COI types. One
 * map targets ConfigDataStatusResponse and the other targets ConfigDataStatusResponseMessage. The
 * message map fills its ConfigDataStatusResponse member from the whole source object, which needs
 * the first map, so both should be registered on the same configuration. ParentContainer and
 * Ep2Extensions are ignored on both targets.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.COI;
using ConfigDataResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataResponse;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.COI
{
    public static class ConfigDataStatusResponseMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Source and target member names differ here (AcquirerInitServerData versus
            // AcquirerInitServerDataStatus, TerminalConfigData versus TerminalConfigDataStatus),
            // so they are mapped by hand.
            mapperCfg.CreateMap<ConfigDataResponse, DataDictionary.Versioned._0620.Messages.COI.ConfigDataStatusResponse>()
                    .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                    .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                    .ForMember(x => x.AcquirerInitServerDataStatus, opt => opt.MapFrom(c => c.AcquirerInitServerData))
                    .ForMember(x => x.TerminalConfigDataStatus, opt => opt.MapFrom(c => c.TerminalConfigData));

            mapperCfg.CreateMap<ConfigDataResponse, ConfigDataStatusResponseMessage>()
                    .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                    .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                    .ForMember(x => x.ConfigDataStatusResponse, opt => opt.MapFrom(c => c));
        }
    }
}
