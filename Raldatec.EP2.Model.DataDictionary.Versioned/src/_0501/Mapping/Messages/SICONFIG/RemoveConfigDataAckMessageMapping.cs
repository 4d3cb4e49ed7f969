/*
 * Registers the AutoMapper maps that convert the 0501 versioned remove-config-data acknowledgement
 * to and from the flat unversioned form; in the versioned wrapper, the fields sit in a nested
 * body. Call CreateMap on a configuration expression before a mapper is built from it.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.SICONFIG
{
    public static class RemoveConfigDataAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Flattens the wrapper by reading the three identifying fields from its nested
            // RemoveConfigDataAck body rather than from the wrapper itself.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SICONFIG.RemoveConfigDataAckMessage, Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataAck>()
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataAck.MessageNumber));

            // Rebuilds the wrapper by handing the whole flat source to the nested body, which the
            // third map converts. The extension and parent-container members have no source, so
            // they are ignored.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataAck, Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SICONFIG.RemoveConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.RemoveConfigDataAck, opt => opt.MapFrom(src => src)
                );

            // Copies same-named members into the versioned body and skips the two members that the
            // flat form lacks.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataAck, Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SICONFIG.RemoveConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
