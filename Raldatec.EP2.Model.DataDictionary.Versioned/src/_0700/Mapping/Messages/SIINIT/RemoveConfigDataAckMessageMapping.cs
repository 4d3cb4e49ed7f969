using System;

using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary;

using UnVersioned_Messages_SIINIT = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;

using Versioned_Messages_SIINIT = Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SIINIT;
using Versioned_Container = Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.SIINIT
{
    /// <summary>
    /// Registers AutoMapper maps for the acknowledgement in both directions. The versioned message
    /// is a wrapper whose RemoveConfigDataAck member holds the fields, so reading flattens that
    /// level and writing rebuilds it. CreateMap must run on the configuration before the mapper is
    /// built, or mapping these types fails at runtime.
    /// </summary>
    public static class RemoveConfigDataAckMessageMapping
    {
        /// <summary>
        /// This method initializes all COnfiguration settings which are relevant for mapping the EP2-Contents between V0700 and UnVersioned
        /// </summary>
        /// <param name="mapperCfg">The Configuration Expression that needs to be extended with the Object Mappings. 
        /// Make sure that the desired Converter (Versioned or Unversioned) is set a source Object parameter </param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // [Versioned] ==> [Unversioned]
            mapperCfg.CreateMap<Versioned_Messages_SIINIT.RemoveConfigDataAckMessage, UnVersioned_Messages_SIINIT.RemoveConfigDataAck>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataAck.MessageNumber));

            // [Unversioned] ==> [Versioned]
            mapperCfg.CreateMap<UnVersioned_Messages_SIINIT.RemoveConfigDataAck, Versioned_Messages_SIINIT.RemoveConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.RemoveConfigDataAck, opt => opt.MapFrom(src => src));

            // [Unversioned] ==> [Versioned]
            mapperCfg.CreateMap<UnVersioned_Messages_SIINIT.RemoveConfigDataAck, Versioned_Messages_SIINIT.RemoveConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }

    }
}
