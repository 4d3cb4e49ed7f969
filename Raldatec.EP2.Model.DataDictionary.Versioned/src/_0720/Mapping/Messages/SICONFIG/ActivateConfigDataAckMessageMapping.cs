/*
 * Registers AutoMapper maps that convert, in both directions, between the 0720
 * ActivateConfigDataAckMessage wrapper and the unversioned ActivateConfigDataAck. The inbound map
 * flattens the wrapper's nested element into flat unversioned fields. The outbound map rebuilds
 * the wrapper by mapping the same unversioned object onto the nested element, which relies on the
 * third map being registered in the same configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.SICONFIG
{
    public static class ActivateConfigDataAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {

            // Each of the three fields is read from the nested ActivateConfigDataAck element, not
            // from the wrapper itself.
            mapperCfg.CreateMap<_0720.Messages.SICONFIG.ActivateConfigDataAckMessage, Unversioned.Messages.SICONFIG.ActivateConfigDataAck>()
                .ForMember(dest => dest.SCId, opt =>
                {
                    opt.MapFrom(src => src.ActivateConfigDataAck.SCId);
                })
                .ForMember(dest => dest.TerminalId, opt =>
                {
                    opt.MapFrom(src => src.ActivateConfigDataAck.TerminalId);
                })
                .ForMember(dest => dest.MessageNumber, opt =>
                {
                    opt.MapFrom(src => src.ActivateConfigDataAck.MessageNumber);
                });

            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ActivateConfigDataAck, _0720.Messages.SICONFIG.ActivateConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.ActivateConfigDataAck, opt =>
                {
                    // Passing the whole source makes AutoMapper build the nested element through
                    // the unversioned-to-0720 ActivateConfigDataAck map below.
                    opt.MapFrom(src => src);
                });

            // Ep2Extensions and ParentContainer are left unmapped on both the wrapper and the
            // nested element, so they keep whatever the new destination object starts with.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ActivateConfigDataAck, _0720.Messages.SICONFIG.ActivateConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
