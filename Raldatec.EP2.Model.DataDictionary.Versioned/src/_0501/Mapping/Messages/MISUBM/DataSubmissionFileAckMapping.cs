/*
 * Registers the AutoMapper maps that convert between the versioned 0501 MISUBM acknowledgement
 * message and the unversioned DataSubmissionFileAck. Inbound, the fields are read out of the
 * message's nested DataSubmissionFileAck. Outbound, the whole unversioned object is handed to the
 * third map to build that nested part.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.MISUBM;
using DataSubmissionFileAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM.DataSubmissionFileAck;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.MISUBM
{
    public static class DataSubmissionFileAckMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // Each destination field is read from inside the wrapper's nested
            // DataSubmissionFileAck rather than from the wrapper itself.
            mapperCfg.CreateMap<DataSubmissionFileAckMessage, DataSubmissionFileAck>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.DataSubmissionFileAck.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.DataSubmissionFileAck.TerminalId))
                .ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => src.DataSubmissionFileAck.PmsId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.DataSubmissionFileAck.MessageNumber));
                
            // The nested DataSubmissionFileAck is built from the entire source object, so this map
            // depends on the map registered below for the unversioned-to-versioned conversion.
            mapperCfg.CreateMap<DataSubmissionFileAck, DataSubmissionFileAckMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.DataSubmissionFileAck, opt => opt.MapFrom(src => src));

            // ParentContainer is ignored, so objects produced here leave it at its default; the
            // remaining members are matched by name.
            mapperCfg.CreateMap<DataSubmissionFileAck, Versioned._0501.Messages.MISUBM.DataSubmissionFileAck>()                
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
