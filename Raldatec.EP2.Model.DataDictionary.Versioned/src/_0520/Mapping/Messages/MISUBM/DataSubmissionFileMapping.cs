/*
 * Registers AutoMapper maps that convert the MISUBM data submission file notification between its
 * versioned message wrapper and the flat unversioned object, in both directions. Going from
 * versioned to unversioned, each field is lifted out of the wrapper's nested notification member.
 * Going back, the wrapper map passes the whole unversioned source to its nested member, which is
 * resolved by the unversioned-to-versioned map registered last. That last map also attaches a
 * newly constructed DSFDetail container on every call. ParentContainer is left out of both reverse
 * maps.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.MISUBM
{
    #region using directives

    using AutoMapper.Configuration;
    using MessageObjects = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.MISUBM;
    using Versioned = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.MISUBM;
    using VersionedContainers = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container;
    using MessageContainers = Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;

    #endregion

    /// <summary>
    /// Defines the mappings for Data Submission File Notification (MISUBM) between the versioned and unversioned objects.
    /// </summary>
    public static class DataSubmissionFileMapping
    {
        /// <summary>
        /// Maps the submission file notification versioned to unversioned and vice versa.
        /// </summary>
        /// <param name="mapperCfg">The mapper configuration.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Lifts each field from the nested DataSubmissionFileNotification member.
            // DSFSequenceCounter is listed explicitly because its casing differs from
            // DsfSequenceCounter on the unversioned side. The remaining identifiers are copied by
            // the same pattern, for example z.DataSubmissionFileNotification.TerminalId becomes
            // x.TerminalId.
            mapperCfg.CreateMap<MessageObjects.DataSubmissionFileNotificationMessage, Unversioned.DataSubmissionFileNotification>()
                .ForMember(x => x.AcquirerId, y => y.MapFrom(z => z.DataSubmissionFileNotification.AcquirerId))
                .ForMember(x => x.DsfSequenceCounter, y => y.MapFrom(z => z.DataSubmissionFileNotification.DSFSequenceCounter))
                .ForMember(x => x.PmsId, y => y.MapFrom(z => z.DataSubmissionFileNotification.PmsId))
                .ForMember(x => x.TerminalId, y => y.MapFrom(z => z.DataSubmissionFileNotification.TerminalId))
                .ForMember(x => x.MessageNumber, y => y.MapFrom(z => z.DataSubmissionFileNotification.MessageNumber));

            // creates new ParentContainer
            mapperCfg.CreateMap<Unversioned.DataSubmissionFileNotification, MessageObjects.DataSubmissionFileNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.DataSubmissionFileNotification, opt => opt.MapFrom(src => src));

            // updates ParentContainer
            mapperCfg.CreateMap<Unversioned.DataSubmissionFileNotification, Versioned.DataSubmissionFileNotification>()
                .ForMember(dst => dst.DSFDetail, opt => opt.MapFrom(src => new VersionedContainers.DSFDetail()))
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
