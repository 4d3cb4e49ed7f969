/*
 * Registers AutoMapper maps between the versioned 0530 COI config data notification message and
 * the unversioned ConfigDataNotification, in both directions. Reading flattens the wrapper's inner
 * ConfigDataNotification element onto the unversioned object. Writing builds the wrapper from that
 * same object through a second map for the inner element.
 */
using System;
using System.Text;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Lib = Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.COI
{
    public static class ConfigDataNotificationMessageMapping
    {
        #region Initialization
        /// <summary>
        /// Adds three maps to the given configuration, so it must run before a mapper is built from
        /// it.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Lib.ConfigDataNotificationMessage, Unversioned.Messages.COI.ConfigDataNotification>()
                .ForMember(dst => dst.AdminData, opt => opt.MapFrom(src => src.ConfigDataNotification.AdminData))
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerId))
                .ForMember(dst => dst.DataProcessingCommand, opt => opt.MapFrom(src =>
                                                                                    new NullableShortToEnumConverter<DataDictionary.Unversioned.DataElements.DataProcessingCommand>()
                                                                                        .Convert(src.ConfigDataNotification.DataProcessingCommand)))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataNotification.SCId))
                .ForMember(dst => dst.Terminal, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalConfigData));

            // Mapping ConfigDataNotification from the source object itself sends it through the
            // map below. ParentContainer and Ep2Extensions are ignored, so they stay at their
            // defaults.
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataNotification, Lib.ConfigDataNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigDataNotification, opt => opt.MapFrom(src => src));

            // Only Terminal needs an explicit rename to TerminalConfigData; the other members are
            // matched by name.
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataNotification, Lib.ConfigDataNotification>()
                .ForMember(dst => dst.TerminalConfigData, opt => opt.MapFrom(src => src.Terminal))
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
        #endregion
    }
}
