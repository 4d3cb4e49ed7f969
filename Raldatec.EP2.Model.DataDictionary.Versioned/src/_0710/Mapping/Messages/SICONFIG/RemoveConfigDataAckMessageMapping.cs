/*
 * Registers AutoMapper maps that convert a RemoveConfigDataAck between its unversioned form and
 * the 0710 versioned message wrapper, in both directions, using three maps that must share one
 * configuration.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.SICONFIG
{
    using Unversioned.Container;

    /// <summary>
    /// MappingConfiguration for RemoveConfigDataAckMessage.
    /// </summary>
    public static class RemoveConfigDataAckMessageMapping
    {
        /// <summary>
        /// Registers the mappings for <see cref="RemoveConfigDataAckMessageMapping"/>.
        /// </summary>
        /// <param name="mapperCfg">Mapper configuration.</param>
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // Reading flattens the wrapper: each field is taken from its nested
            // RemoveConfigDataAck, not from the wrapper itself.
            mapperCfg.CreateMap<Versioned._0710.Messages.SICONFIG.RemoveConfigDataAckMessage, RemoveConfigDataAck>()
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataAck.MessageNumber));



            // Writing hands the whole unversioned object to the nested member, which AutoMapper
            // converts with the third map below.
            mapperCfg.CreateMap<RemoveConfigDataAck, Versioned._0710.Messages.SICONFIG.RemoveConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.RemoveConfigDataAck, opt => opt.MapFrom(src => src));


            // Members not ignored here are matched by name.
            mapperCfg.CreateMap<RemoveConfigDataAck, Versioned._0710.Messages.SICONFIG.RemoveConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());


        }
    }
}
