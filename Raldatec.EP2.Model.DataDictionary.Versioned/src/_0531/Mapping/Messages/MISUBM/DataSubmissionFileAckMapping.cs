/*
 * Registers AutoMapper maps that convert between the unversioned data submission file
 * acknowledgement and the 0531 acknowledgement message, which keeps its fields in a nested
 * acknowledgement object. The first map copies four nested fields onto the flat unversioned type.
 * The second and third maps go back the other way, wrapping the flat object into the nested
 * member. All three maps must be registered on the same configuration, because the second map
 * relies on the third.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;
using DataSubmissionFileAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM.DataSubmissionFileAck;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.MISUBM
{
    public static class DataSubmissionFileAckMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // AcquirerId, TerminalId, PmsId and MessageNumber are read from the nested
            // acknowledgement, not from the message wrapper itself.
            mapperCfg.CreateMap<DataSubmissionFileAckMessage, DataSubmissionFileAck>()
                .ForMember(
                    dst => dst.AcquirerId,
                    opt => opt.MapFrom(src => src.DataSubmissionFileAck.AcquirerId))
                .ForMember(
                    dst => dst.TerminalId,
                    opt => opt.MapFrom(src => src.DataSubmissionFileAck.TerminalId))
                .ForMember(
                    dst => dst.PmsId,
                    opt => opt.MapFrom(src => src.DataSubmissionFileAck.PmsId))
                .ForMember(
                    dst => dst.MessageNumber,
                    opt => opt.MapFrom(src => src.DataSubmissionFileAck.MessageNumber));

            // Mapping the whole source onto the nested member makes AutoMapper build that member
            // with the third map below. ParentContainer is excluded, so this map never sets it.
            mapperCfg.CreateMap<DataSubmissionFileAck, DataSubmissionFileAckMessage>()
                .ForMember(
                    dst => dst.ParentContainer,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.DataSubmissionFileAck,
                    opt => opt.MapFrom(src => src));

            // Fields not named here are matched by name. ParentContainer is left unset, as in the
            // wrapper map.
            mapperCfg.CreateMap<DataSubmissionFileAck, Versioned._0531.Messages.MISUBM.DataSubmissionFileAck>()
                .ForMember(
                    dst => dst.ParentContainer,
                    opt => opt.Ignore());
        }
    }
}
