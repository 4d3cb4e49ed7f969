/*
 * Registers AutoMapper maps from the domain config data response to the 0510 status response and
 * to the message that wraps it.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using DomainModel = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.COI
{
    public static class ConfigDataStatusResponseMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Container links and extensions are left unmapped, and the two status members read
            // from source members whose names differ.
            mapperCfg.CreateMap<DomainModel.ConfigDataResponse, ConfigDataStatusResponse>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.AcquirerInitServerDataStatus, opt => opt.MapFrom(c => c.AcquirerInitServerData))
                .ForMember(x => x.TerminalConfigDataStatus, opt => opt.MapFrom(c => c.TerminalConfigData));

            // The whole source object is mapped onto the inner ConfigDataStatusResponse, which
            // AutoMapper resolves with the map registered just above.
            mapperCfg.CreateMap<DomainModel.ConfigDataResponse, ConfigDataStatusResponseMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigDataStatusResponse, opt => opt.MapFrom(c => c));
        }
    }
}
