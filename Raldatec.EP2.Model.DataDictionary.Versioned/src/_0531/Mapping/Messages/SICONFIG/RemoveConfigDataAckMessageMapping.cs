/*
 * Registers AutoMapper maps that convert a remove-config-data acknowledgement between its
 * versioned message envelope and the unversioned model, in both directions. Reading flattens the
 * envelope's nested RemoveConfigDataAck body into the unversioned object. Writing wraps the
 * unversioned object back into an envelope and builds the nested body through the third map.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG;
using RemoveConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataAck;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SICONFIG
{
    public static class RemoveConfigDataAckMessageMapping
    {
        /// <summary>
        /// All three maps are added to the given expression, so call this before a mapper
        /// configuration is built from it.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg
                    .CreateMap<RemoveConfigDataAckMessage, RemoveConfigDataAck>()
                    .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.SCId))
                    .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.TerminalId))
                    .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataAck.MessageNumber));
            // The nested body is mapped from the whole source object, which AutoMapper resolves
            // through the map registered below. Ep2Extensions and ParentContainer are ignored, so
            // they stay unset and validation does not report them as unmapped.
            mapperCfg
                    .CreateMap<RemoveConfigDataAck, RemoveConfigDataAckMessage>()
                    .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                    .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                    .ForMember(dst => dst.RemoveConfigDataAck, opt => opt.MapFrom(src => src));
            mapperCfg
                    .CreateMap<RemoveConfigDataAck, Versioned._0531.Messages.SICONFIG.RemoveConfigDataAck>()
                    .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                    .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
