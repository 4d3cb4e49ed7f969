/*
 * Registers three AutoMapper maps for the configuration activation acknowledgement: flattening the
 * versioned message wrapper into the unversioned acknowledgement, wrapping an unversioned
 * acknowledgement back into a versioned message, and converting it to the versioned inner
 * acknowledgement. The wrapping map needs the inner map in the same configuration.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using A_SICONFIG = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.SICONFIG
{
    /// <summary>
    /// AutoMapper-Konvertierungsdefinitionen.
    /// </summary>
    public static class ActivateConfigDataAckMessageMapping
    {
        /// <summary>
        /// Erzeugung der AutoMapper-Konvertierungsdefinitionen.
        /// </summary>
        /// <param name="mapperCfg">Konfigurationsinstanz.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Copies the three fields out of the nested acknowledgement; if that nested object is
            // null, AutoMapper's expression mapping gives default values instead of throwing.
            mapperCfg
                .CreateMap<ActivateConfigDataAckMessage, A_SICONFIG.ActivateConfigDataAck>()
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ActivateConfigDataAck.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataAck.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataAck.MessageNumber));

            // The whole source goes into the nested property and is converted there by the map
            // below; the two ignored members stay unset.
            mapperCfg
                .CreateMap<A_SICONFIG.ActivateConfigDataAck, ActivateConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.ActivateConfigDataAck, opt => opt.MapFrom(src => src));

            // Other members are matched by name; ForPath excludes the two members the unversioned
            // type has no counterpart for.
            mapperCfg
                .CreateMap<A_SICONFIG.ActivateConfigDataAck, ActivateConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
