/*
 * Registers three AutoMapper maps for the submission-file acknowledgement on the configuration
 * expression passed in. One map reads the versioned wrapper message into the flat unversioned
 * acknowledgement. The other two map back: the unversioned object becomes the wrapper, whose
 * nested acknowledgement is built through the third map.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.MISUBM;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.MISUBM
{
    public static class DataSubmissionFileAckMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // Each of the four fields is read from the nested acknowledgement inside the wrapper,
            // because the flat unversioned type has no matching nested member for AutoMapper to
            // match by name.
            mapperCfg.CreateMap<DataSubmissionFileAckMessage, Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM.DataSubmissionFileAck>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.DataSubmissionFileAck.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.DataSubmissionFileAck.TerminalId))
                .ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => src.DataSubmissionFileAck.PmsId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.DataSubmissionFileAck.MessageNumber));

            // The whole source object is passed as the nested acknowledgement, so AutoMapper uses
            // the unversioned-to-versioned map registered below to build it. ParentContainer is
            // never set by this map.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM.DataSubmissionFileAck, DataSubmissionFileAckMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.DataSubmissionFileAck, opt => opt.MapFrom(src => src));

            // ParentContainer is ignored here too; it is the only member that gets an explicit
            // rule.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM.DataSubmissionFileAck, Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.MISUBM.DataSubmissionFileAck>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
