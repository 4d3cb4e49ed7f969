using AutoMapper;
using AutoMapper.Configuration;
using Unversioned=Raldatec.EP2.Model.DataDictionary.Unversioned;
using Versioned=Raldatec.EP2.Model.DataDictionary.Versioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.SIINIT
{
    /// <summary>
    /// Provides a AutoMapper configuration for the class RemoveConfigDataAckMessage
    /// </summary>
    public static class RemoveConfigDataAckMessageMapping
    {
        // mapping for RemoveConfigDataAckMessage message element
        /// <summary>
      /// Configures the mapping for the class RemoveConfigDataAckMessage
        /// </summary>
        /// <param name="mapperCfg">the expression on which the mapping configuration is applied on.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Reading direction: the versioned message wraps its fields in an inner
            // RemoveConfigDataAck element, so each member is flattened out of that element.
            mapperCfg.CreateMap<Versioned._0510.Messages.SIINIT.RemoveConfigDataAckMessage, Unversioned.Messages.SIINIT.RemoveConfigDataAck>()
                // acquirer id mapping
                .ForMember(dst => dst.AcquirerId, opt =>
                {
                    // If the inner element is null, AutoMapper's null handling in MapFrom leaves
                    // the target member at its default instead of throwing.
                    opt.MapFrom(src => src.RemoveConfigDataAck.AcquirerId);
                })
                // terminal id mapping
                .ForMember(dst => dst.TerminalId, opt =>
                {
                    opt.MapFrom(src => src.RemoveConfigDataAck.TerminalId);
                })
                // message number mapping
                .ForMember(dst => dst.MessageNumber, opt =>
                {
                    opt.MapFrom(src => src.RemoveConfigDataAck.MessageNumber);
                });

            // Writing direction: the flat unversioned acknowledgement is wrapped back into the
            // versioned message.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.RemoveConfigDataAck, Versioned._0510.Messages.SIINIT.RemoveConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt =>
                {
                    // The unversioned model has no extensions, so the member is skipped rather
                    // than left for AutoMapper's unmapped-member validation to reject.
                    opt.Ignore();
                })
                // Ep2Container mapping
                .ForMember(dst => dst.ParentContainer, opt =>
                {
                    opt.Ignore(); // Do not map EP2Container
                })
                // RemoveConfigDataAck mapping
                .ForMember(dst => dst.RemoveConfigDataAck, opt =>
                {
                    // The whole source object feeds the inner element, which relies on the map
                    // configured below for the same source type.
                    opt.MapFrom(src => src);
                });

            // Maps the flat model to the inner element; the shared field names map by convention.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.RemoveConfigDataAck, Versioned._0510.Messages.SIINIT.RemoveConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt =>
                {
                    // Extensions and the container link have no counterpart in the model, so both
                    // are ignored.
                    opt.Ignore();
                })
                .ForPath(dst => dst.ParentContainer, opt =>
                {
                    opt.Ignore();
                });
        }
    }
}
