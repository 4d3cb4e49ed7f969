/*
 * Registers three AutoMapper maps that convert the 0710 ActivateConfigDataAck message between its
 * versioned wrapped form and the unversioned flat form, in both directions. The wrapping direction
 * relies on the third map to build the nested body, so all three must be added to the same
 * configuration.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.SIINIT
{
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics.CodeAnalysis;
    using AutoMapper;
    using AutoMapper.Configuration;

    using DD = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
    using DV = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SIINIT;
     
    /// <summary>
    ///  ActivateConfigDataAck message mapping
    /// </summary>
    public static class ActivateConfigDataAckMessageMapping
    {
        /// <summary>
        /// Creates the map.
        /// </summary>
        /// <param name="mapperCfg">The mapper configuration.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "")]
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Unwraps the message: the acquirer, terminal and message number are copied from the
            // nested ActivateConfigDataAck body onto the flat object.
            mapperCfg.CreateMap<DV.ActivateConfigDataAckMessage, DD.ActivateConfigDataAck>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ActivateConfigDataAck.AcquirerId)) 
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataAck.TerminalId)) 
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataAck.MessageNumber)); 
                 
            // Wraps the message: the whole flat source is passed to the nested
            // ActivateConfigDataAck member, which is converted with the map below. The extension
            // and parent container members get no value.
            mapperCfg.CreateMap<DD.ActivateConfigDataAck, DV.ActivateConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.ActivateConfigDataAck, opt => opt.MapFrom(src => src)); 

            // Builds the nested body by matching properties of the same name, excluding only the
            // extensions and parent container paths.
            mapperCfg.CreateMap<DD.ActivateConfigDataAck, DV.ActivateConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());            
        }
    }
}
