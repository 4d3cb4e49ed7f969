/*
 * Registers AutoMapper maps in both directions between the 0510 versioned remove-config
 * notification message and its unversioned model. The versioned message nests its content in an
 * inner notification element. Reading lifts RemoveConfigData and the identifying fields out of
 * that element. Writing maps the whole unversioned object into a new inner element through the
 * third map.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;
using ModelUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.SICONFIG
{
    using Messages = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages;

    public static class RemoveConfigDataNotificationMessageMapping
    {
        #region Public Methods

        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // RemoveConfigData is mapped as a whole member, so its element types need a registered
            // map of their own unless both sides use the same type.
            mapperCfg.CreateMap<Messages.SICONFIG.RemoveConfigDataNotificationMessage,
                ModelUnversioned.Messages.SICONFIG.RemoveConfigDataNotification>()
                .ForMember(dst => dst.RemoveConfigData, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.RemoveConfigData))
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.MessageNumber));

            // ParentContainer and Ep2Extensions stay unset on both the wrapper and the inner
            // element, since the unversioned model supplies no value for them.
            mapperCfg.CreateMap<ModelUnversioned.Messages.SICONFIG.RemoveConfigDataNotification, Messages.SICONFIG.RemoveConfigDataNotificationMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.RemoveConfigDataNotification, opt => opt.MapFrom(src => src));

            // Other members of the inner element are copied by name from the unversioned
            // notification.
            mapperCfg.CreateMap<ModelUnversioned.Messages.SICONFIG.RemoveConfigDataNotification, Messages.SICONFIG.RemoveConfigDataNotification>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }

        #endregion
    }
}
