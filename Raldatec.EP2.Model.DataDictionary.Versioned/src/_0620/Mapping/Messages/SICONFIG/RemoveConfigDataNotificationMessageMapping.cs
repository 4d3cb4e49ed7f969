/*
 * Registers the remove-config-data notification maps on the same three-map pattern as the
 * acknowledgement: wrapper to flat type, flat type back to wrapper, and flat type to the versioned
 * body type. The notification also carries RemoveConfigData, lifted out of the inner body with
 * SCId, TerminalId and MessageNumber.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.SICONFIG
{
    public static class RemoveConfigDataNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            #region RemoveConfigDataNotificationMessage

            #region Versioned To Unversioned

            // Each member reads through src.RemoveConfigDataNotification, and AutoMapper's null
            // handling for MapFrom expressions keeps a wrapper with no body from throwing here.
            mapperCfg.CreateMap<Versioned._0620.Messages.SICONFIG.RemoveConfigDataNotificationMessage, Unversioned.Messages.SICONFIG.RemoveConfigDataNotification>()
                .ForMember(dst => dst.RemoveConfigData, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.RemoveConfigData))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.SCId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.MessageNumber));

            #endregion Versioned To Unversioned

            #region Unversioned To Versioned

            // Ignoring ParentContainer and Ep2Extensions keeps configuration validation from
            // reporting them as unmapped, while the body member is built from the flat source as a
            // whole.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.RemoveConfigDataNotification, Versioned._0620.Messages.SICONFIG.RemoveConfigDataNotificationMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.RemoveConfigDataNotification, opt => opt.MapFrom(src => src));

            #endregion Unversioned To Versioned

            #region Unversioned To Versioned

            // Body members not ignored here are filled by AutoMapper's name matching, so a body
            // member with no same-named source member would fail configuration validation.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.RemoveConfigDataNotification, Versioned._0620.Messages.SICONFIG.RemoveConfigDataNotification>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());

            #endregion Unversioned To Versioned

            #endregion RemoveConfigDataNotificationMessage
        }
    }
}
