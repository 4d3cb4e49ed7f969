/*
 * Registers AutoMapper maps that convert an activate-config-data acknowledgement between the
 * versioned wrapper message and the flat unversioned form, in both directions. Reading flattens
 * the wrapper's inner object, and writing rebuilds that inner object through the third map.
 */
using UnversionedSiConfig = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.SICONFIG
{
    public static class ActivateConfigDataAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Flattens by copying the three identifiers out of the nested object, so a wrapper
            // whose inner SCId is 5 yields a flat object with SCId 5.
            mapperCfg.CreateMap<ActivateConfigDataAckMessage, UnversionedSiConfig.ActivateConfigDataAck>()
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ActivateConfigDataAck.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataAck.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataAck.MessageNumber));
            // Mapping the whole source into the inner property hands the work to the inner-object
            // map below; the ignored members have no source counterpart and would otherwise fail
            // configuration validation.
            mapperCfg.CreateMap<UnversionedSiConfig.ActivateConfigDataAck, ActivateConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.ActivateConfigDataAck, opt => opt.MapFrom(src => src));
            // Property names match between the two forms, so only the extension and parent links
            // need excluding here.
            mapperCfg.CreateMap<UnversionedSiConfig.ActivateConfigDataAck, ActivateConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
