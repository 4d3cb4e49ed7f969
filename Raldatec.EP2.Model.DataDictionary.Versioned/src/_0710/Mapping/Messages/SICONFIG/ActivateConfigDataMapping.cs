/*
 * Registers AutoMapper maps that convert the versioned SICONFIG activate-config ack and
 * notification messages to and from their flat unversioned types. Each versioned message wraps an
 * inner body object. Mapping outward flattens SCId, TerminalId and MessageNumber out of that body.
 * Mapping inward builds the body from the whole unversioned object, using a third map from the
 * unversioned type to the body type.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG;
using unversionedSICONFIG = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.SICONFIG
{
    public static class ActivateConfigDataAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The unversioned ack has no body, so each identifier is read through the nested
            // ActivateConfigDataAck property.
            mapperCfg.CreateMap<ActivateConfigDataAckMessage, unversionedSICONFIG.ActivateConfigDataAck>()
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ActivateConfigDataAck.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataAck.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataAck.MessageNumber))
                ;
            // Ep2Extensions and ParentContainer have no source counterpart, so they stay unset.
            // The body is mapped from the source itself through the map registered next.
            mapperCfg.CreateMap<unversionedSICONFIG.ActivateConfigDataAck, ActivateConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.ActivateConfigDataAck, opt => opt.MapFrom(src => src))
                ;

            // Copies same-named members onto the inner body by convention, again skipping the two
            // container-level members.
            mapperCfg.CreateMap<unversionedSICONFIG.ActivateConfigDataAck, ActivateConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore())
            ;
        }
    }

    public static class ActivateConfigDataNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Mirrors the ack mapping: fields come from the nested ActivateConfigDataNotification
            // body.
            mapperCfg.CreateMap<ActivateConfigDataNotificationMessage, unversionedSICONFIG.ActivateConfigDataNotification>()
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.SCId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.MessageNumber))
                ;
            // The body is filled from the whole source via the following map.
            mapperCfg.CreateMap<unversionedSICONFIG.ActivateConfigDataNotification, ActivateConfigDataNotificationMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ActivateConfigDataNotification, opt => opt.MapFrom(src => src))
                ;
            mapperCfg.CreateMap<unversionedSICONFIG.ActivateConfigDataNotification, ActivateConfigDataNotification>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
