/*
 * Registers AutoMapper maps that convert the 0620 MISUBM data-submission-file acknowledgement
 * between its versioned message wrapper and the unversioned model, in both directions. Reading a
 * versioned message flattens the nested acknowledgement's fields onto the unversioned object.
 * Writing one maps the whole unversioned object into the nested property, which relies on the
 * third map. CreateMap has to run on the configuration expression before the mapper configuration
 * is built.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.MISUBM
{
    using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
    using Versioned = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.MISUBM;
    public static class DataSubmissionFileAckMapping
    {
        /// <summary>
        /// Creates the map.
        /// </summary>
        /// <param name="mapperCfg">The mapper configuration.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each field is read through the nested DataSubmissionFileAck, so a message whose
            // nested acknowledgement is null yields AutoMapper's default for these members.
            mapperCfg.CreateMap<Versioned.DataSubmissionFileAckMessage, Unversioned.DataSubmissionFileAck>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.DataSubmissionFileAck.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.DataSubmissionFileAck.TerminalId))
                .ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => src.DataSubmissionFileAck.PmsId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.DataSubmissionFileAck.MessageNumber));

            // ParentContainer is left unset here; the nested acknowledgement is produced from the
            // same source object by the map registered below.
            mapperCfg.CreateMap<Unversioned.DataSubmissionFileAck, Versioned.DataSubmissionFileAckMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.DataSubmissionFileAck, opt => opt.MapFrom(src => src));

            // The remaining members match by name; ParentContainer is skipped.
            mapperCfg.CreateMap<Unversioned.DataSubmissionFileAck, Versioned.DataSubmissionFileAck>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
