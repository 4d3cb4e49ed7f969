/*
 * Registers AutoMapper maps that convert the acknowledgement between the versioned message, whose
 * fields sit in a nested ConfigDataAck, and the flat unversioned ConfigDataAck. The first map
 * flattens the nested fields out. The second wraps a flat object by mapping it onto the inner
 * member, which depends on the third map being registered in the same configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Unver = Raldatec.EP2.Model.DataDictionary.Unversioned;
using Ver = Raldatec.EP2.Model.DataDictionary.Versioned._0700;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.SICONFIG
{
    public static class ConfigDataAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Ver.Messages.SICONFIG.ConfigDataAckMessage, Unver.Messages.SICONFIG.ConfigDataAck>()
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ConfigDataAck.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ConfigDataAck.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber));

            // Passing the whole source to ConfigDataAck makes AutoMapper build the inner object
            // with the map below, while the envelope members Ep2Extensions and ParentContainer are
            // left unset.
            mapperCfg.CreateMap<Unver.Messages.SICONFIG.ConfigDataAck, Ver.Messages.SICONFIG.ConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigDataAck, opt => opt.MapFrom(src => src));

            mapperCfg.CreateMap<Unver.Messages.SICONFIG.ConfigDataAck, Ver.Messages.SICONFIG.ConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
