/*
 * Registers two AutoMapper maps from the unversioned ConfigDataResponse to the 0531 config data
 * status types: one for the response body and one for the message that wraps it.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.COI
{
    public static class ConfigDataStatusResponseMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each status member is filled from the data member of the same kind, while the parent
            // container back-reference and the extensions are left unset by this map.
            mapperCfg.CreateMap<ConfigDataResponse, Versioned._0531.Messages.COI.ConfigDataStatusResponse>()
           .ForMember(x => x.ParentContainer, opt => opt.Ignore())
           .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
           .ForMember(x => x.AcquirerInitServerDataStatus, opt => opt.MapFrom(c => c.AcquirerInitServerData))
           .ForMember(x => x.TerminalConfigDataStatus, opt => opt.MapFrom(c => c.TerminalConfigData));

            // The message maps its nested ConfigDataStatusResponse from the whole source object,
            // so it depends on the map registered above.
            mapperCfg.CreateMap<ConfigDataResponse, Versioned._0531.Messages.COI.ConfigDataStatusResponseMessage>()
                 .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                 .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                 .ForMember(x => x.ConfigDataStatusResponse, opt => opt.MapFrom(c => c));

        }
    }
}
