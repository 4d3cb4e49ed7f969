/*
 * Registers AutoMapper maps for the data submission file notification in both directions. The
 * versioned message wrapper holds a nested notification, while the unversioned type is flat. The
 * wrapper-to-flat map reads each field from the nested object. The flat-to-wrapper map routes the
 * whole source into the nested object through the last map.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;
using Versioned = Raldatec.EP2.Model.DataDictionary.Versioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.MISUBM
{
    /// <summary>
    /// Defines the <see cref="DataSubmissionFileMapping" />
    /// </summary>
    public static class DataSubmissionFileMapping
    {
        /// <summary>
        /// The CreateMap
        /// </summary>
        /// <param name="mapperCfg">The <see cref="MapperConfigurationExpression"/></param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<_0710.Messages.MISUBM.DataSubmissionFileNotificationMessage, Unversioned.Messages.MISUBM.DataSubmissionFileNotification>()
                 .ForMember(x => x.AcquirerId, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.AcquirerId))
                 .ForMember(x => x.DsfSequenceCounter, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.DSFSequenceCounter))
                 .ForMember(x => x.PmsId, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.PmsId))
                 .ForMember(x => x.TerminalId, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.TerminalId))
                 .ForMember(x => x.MessageNumber, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.MessageNumber));

            // ParentContainer stays unset, and the nested notification is built from the same flat
            // source by the next map.
            mapperCfg.CreateMap<Unversioned.Messages.MISUBM.DataSubmissionFileNotification, _0710.Messages.MISUBM.DataSubmissionFileNotificationMessage>()
            .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
            .ForMember(dst => dst.DataSubmissionFileNotification, opt => opt.MapFrom(src => src));

            // Members other than DSFDetail and ParentContainer are matched by name.
            mapperCfg.CreateMap<Unversioned.Messages.MISUBM.DataSubmissionFileNotification, _0710.Messages.MISUBM.DataSubmissionFileNotification>()
                     .ForMember(dst => dst.DSFDetail, opt => opt.MapFrom(src => new _0710.Container.DSFDetail()))
                     .ForMember(dst => dst.ParentContainer, opt => opt.Ignore());


        }
    }
}
