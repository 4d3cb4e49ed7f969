/*
 * Registers AutoMapper maps that convert the MISUBM data submission file acknowledgement between
 * its versioned message wrapper and the flat unversioned object. The unversioned object is the
 * hub: one map flattens the wrapper into it, and two maps lead back out of it. When the
 * unversioned object is mapped back to the wrapper, the wrapper's inner acknowledgement member is
 * filled by the unversioned-to-versioned map registered last. All three maps must therefore be
 * registered on the same configuration before mapping. ParentContainer is never filled from the
 * source on the way back.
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
    /// Defines the mappings for Data Submission File Ack (MISUBM) between the versioned and unversioned objects.
    /// </summary>
    public static class DataSubmissionFileAckMapping
    {
        /// <summary>
        /// Maps the submission file ack versioned to unversioned and vice versa.
        /// </summary>
        /// <param name="mapperCfg">The mapper configuration.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Flattens the wrapper by reading each identifier from its nested
            // DataSubmissionFileAck member. For example, src.DataSubmissionFileAck.PmsId becomes
            // dst.PmsId. The explicit MapFrom calls are needed because the wrapper does not expose
            // these fields at its own level.
            mapperCfg.CreateMap<MessageObjects.DataSubmissionFileAckMessage, Unversioned.DataSubmissionFileAck>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.DataSubmissionFileAck.AcquirerId)) 
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.DataSubmissionFileAck.TerminalId)) 
                .ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => src.DataSubmissionFileAck.PmsId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.DataSubmissionFileAck.MessageNumber));

            // creates new ParentContainer
            mapperCfg.CreateMap<Unversioned.DataSubmissionFileAck, MessageObjects.DataSubmissionFileAckMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.DataSubmissionFileAck, opt => opt.MapFrom(src => src));

            // updates ParentContainer
            mapperCfg.CreateMap<Unversioned.DataSubmissionFileAck, Versioned.DataSubmissionFileAck>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
