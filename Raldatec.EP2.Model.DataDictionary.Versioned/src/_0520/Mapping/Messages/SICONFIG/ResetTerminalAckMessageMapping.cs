/*
 * Registers the AutoMapper maps that convert a reset-terminal acknowledgement between its flat
 * unversioned model and the 0520 versioned form. In the versioned form, the fields sit inside an
 * inner ResetTerminalAck held by a ResetTerminalAckMessage wrapper. CreateMap must run on the
 * configuration expression before a mapper is built from it. The reverse wrapper map relies on the
 * inner-type map that is registered after it.
 */
using AutoMapper;
using AutoMapper.Configuration;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.SICONFIG
{
    using Versioned = Raldatec.EP2.Model.DataDictionary.Versioned._0520;
    using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;
    /// <summary>
    /// Contains all the mappings for the types in the "ResetTerminalAckMessage" namespace.
    /// </summary>
    public static class ResetTerminalAckMessageMapping
    {
        /// <summary>
        /// Creates the mappings for the types in the "ResetTerminalAckMessage" namespace.
        /// </summary>
        /// <param name="mapperCfg">Reference to the <see cref="AutoMapper.Configuration.MapperConfigurationExpression"/>.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            #region Unversioned ResetTerminalAck

            // Flattens the wrapper: SCId, TerminalId and MessageNumber are read from the inner
            // ResetTerminalAck, since the wrapper does not hold them itself; AutoMapper evaluates
            // such member chains null-safely, so a wrapper without an inner object yields default
            // values.
            mapperCfg.CreateMap<Versioned.Messages.SICONFIG.ResetTerminalAckMessage, Unversioned.Messages.SICONFIG.ResetTerminalAck>()
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ResetTerminalAck.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ResetTerminalAck.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ResetTerminalAck.MessageNumber));

            #endregion

            #region Versioned ResetTerminalAckMessage

            // Mapping src => src hands the whole flat object to the inner ResetTerminalAck, which
            // AutoMapper fills using the map below; the wrapper's Ep2Extensions and
            // ParentContainer have no source, so they are ignored to keep configuration validation
            // free of unmapped members.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ResetTerminalAck, Versioned.Messages.SICONFIG.ResetTerminalAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.ResetTerminalAck, opt => opt.MapFrom(src => src));
            #endregion

            #region Versioned ResetTerminalAck

            // Other members of the inner type are matched by name from the flat object, while
            // Ep2Extensions and ParentContainer keep whatever value the new destination object
            // starts with.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ResetTerminalAck, Versioned.Messages.SICONFIG.ResetTerminalAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
            #endregion
        }
    }
}
