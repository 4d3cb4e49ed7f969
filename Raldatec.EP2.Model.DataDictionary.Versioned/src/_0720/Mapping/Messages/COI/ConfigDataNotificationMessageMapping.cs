/*
 * Registers the AutoMapper maps between the 0720 versioned config data notification message and
 * the unversioned ConfigDataNotification, in both directions. Reading flattens the message's
 * nested ConfigDataNotification onto the unversioned object. Writing wraps the unversioned object
 * back into the message through a second map for the inner element. CreateMap has to run on the
 * configuration before the mapper is built from it.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.COI
{
    /// <summary>
    /// Components configuration
    /// </summary>
    public static class ConfigDataNotificationMessageMapping
    {
        #region methods

        /// <summary>
        /// Creates the map.
        /// </summary>
        /// <param name="mapperCfg">The mapper CFG.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each member is read from the nested ConfigDataNotification, and TerminalConfigData
            // becomes Terminal. DataProcessingCommand is passed through
            // NullableShortToEnumConverter with the DataProcessingCommand enum.
            mapperCfg.CreateMap<Versioned._0720.Messages.COI.ConfigDataNotificationMessage, DataDictionary.Unversioned.Messages.COI.ConfigDataNotification>()
                .ForMember(dst => dst.AdminData, opt => opt.MapFrom(src => src.ConfigDataNotification.AdminData))
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerId))
                .ForMember(dst => dst.DataProcessingCommand, opt => opt.MapFrom(src => new NullableShortToEnumConverter<DataProcessingCommand>().Convert(src.ConfigDataNotification.DataProcessingCommand)))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataNotification.SCId))
                .ForMember(dst => dst.Terminal, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalConfigData));

            // ConfigDataNotification is mapped from the whole source, so AutoMapper fills it with
            // the map registered below. ParentContainer and Ep2Extensions are left unset by this
            // map.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.COI.ConfigDataNotification, Versioned._0720.Messages.COI.ConfigDataNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigDataNotification, opt => opt.MapFrom(src => src));

            // The inner element for writing. Terminal goes back to TerminalConfigData, and the
            // other members are matched by name.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.COI.ConfigDataNotification, Versioned._0720.Messages.COI.ConfigDataNotification>()
                .ForMember(dst => dst.TerminalConfigData, opt => opt.MapFrom(src => src.Terminal))
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }

        #endregion methods
    }
}
