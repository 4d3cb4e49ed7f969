/*
 * Registers AutoMapper maps that convert the 0620 MISUBM data-submission-file notification between
 * its versioned message wrapper and the unversioned model, in both directions. The inbound map
 * flattens the nested notification's fields. The outbound map copies the unversioned object into
 * the nested notification through the third map, which also gives it an empty detail container.
 * CreateMap has to run before the mapper configuration is built.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.MISUBM
{
    using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;
    using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
    using Versioned = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.MISUBM;
    /// <summary>
    /// Cross mapping for the DataSubmissionFileNotification messages
    /// </summary>
    public static class DataSubmissionFileMapping
    {
        /// <summary>
        /// Creates the map.
        /// </summary>
        /// <param name="mapperCfg">The mapper configuration.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // DSFSequenceCounter and DsfSequenceCounter differ in casing, so that member is mapped
            // explicitly along with the others.
            mapperCfg.CreateMap<Versioned.DataSubmissionFileNotificationMessage, Unversioned.DataSubmissionFileNotification>()
                .ForMember(x => x.AcquirerId, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.AcquirerId))
                .ForMember(x => x.DsfSequenceCounter, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.DSFSequenceCounter))
                .ForMember(x => x.PmsId, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.PmsId))
                .ForMember(x => x.TerminalId, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.TerminalId))
                .ForMember(x => x.MessageNumber, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.MessageNumber));

            // The nested notification is built from the whole source object by the map registered
            // below, and ParentContainer is left unset.
            mapperCfg.CreateMap<Unversioned.DataSubmissionFileNotification, Versioned.DataSubmissionFileNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.DataSubmissionFileNotification, opt => opt.MapFrom(src => src));

            // DSFDetail always receives a new empty Container.DSFDetail rather than data from the
            // source, and the inbound map above never reads it.
            mapperCfg.CreateMap<Unversioned.DataSubmissionFileNotification, Versioned.DataSubmissionFileNotification>()
                .ForMember(dst => dst.DSFDetail, o => o.MapFrom(src => new Container.DSFDetail()))
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
