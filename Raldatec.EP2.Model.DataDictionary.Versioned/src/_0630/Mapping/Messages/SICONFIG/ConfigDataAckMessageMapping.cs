/*
 * Registers AutoMapper maps that convert a 0630 SICONFIG config-data acknowledgement between two
 * shapes: the versioned message wrapper, whose fields sit in a nested ConfigDataAck, and the flat
 * unversioned ConfigDataAck. Reading flattens the three nested fields onto the flat object.
 * Writing rebuilds the wrapper by mapping the whole flat source into its nested member, and that
 * step relies on the third map.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.SICONFIG
{
    using AutoMapper.Configuration;
    using Messages = Model.DataDictionary.Versioned._0630.Messages;
    using Unversioned = Model.DataDictionary.Unversioned;

    public static class ConfigDataAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Messages.SICONFIG.ConfigDataAckMessage, Unversioned.Messages.SICONFIG.ConfigDataAck>()
                .ForMember(dest => dest.SCId,
                    opt => opt.MapFrom(src => src.ConfigDataAck.SCId))
                .ForMember(dest => dest.TerminalId,
                    opt => opt.MapFrom(src => src.ConfigDataAck.TerminalId))
                .ForMember(dest => dest.MessageNumber,
                    opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber));

            // Ignoring the envelope-only members leaves them unset and keeps configuration
            // validation from reporting them as unmapped; the same holds for the nested type's map
            // below.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ConfigDataAck,
                    Messages.SICONFIG.ConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigDataAck, opt => opt.MapFrom(src => src));

            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ConfigDataAck, Messages.SICONFIG.ConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
