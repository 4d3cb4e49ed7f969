/*
 * Registers AutoMapper maps between the 0610 versioned data submission file acknowledgement
 * message and its flat unversioned form, in both directions. Reading flattens the nested
 * acknowledgement into the unversioned object. Writing wraps the unversioned object by mapping it
 * into the nested acknowledgement through the third map, so all three maps belong in the same
 * configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Common = Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.MISUBM
{
    using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
    using Versioned = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.MISUBM;
    public static class DataSubmissionFileAckMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The versioned message keeps its fields inside a nested DataSubmissionFileAck, so
            // each of the four members is read from there.
            mapperCfg.CreateMap<Versioned.DataSubmissionFileAckMessage, Unversioned.DataSubmissionFileAck>()
                
                .ForMember(dst => dst.AcquirerId, opt =>
                {
                    opt.MapFrom(src => src.DataSubmissionFileAck.AcquirerId);
                })
                .ForMember(dst => dst.TerminalId, opt =>
                {
                    opt.MapFrom(src => src.DataSubmissionFileAck.TerminalId);
                })
                .ForMember(dst => dst.PmsId, opt =>
                {
                    opt.MapFrom(src => src.DataSubmissionFileAck.PmsId);
                })
                .ForMember(dst => dst.MessageNumber, opt => 
                {
                    opt.MapFrom(src => src.DataSubmissionFileAck.MessageNumber);
                })
                ;

             mapperCfg.CreateMap<Unversioned.DataSubmissionFileAck, Versioned.DataSubmissionFileAckMessage>()
                .ForMember(dst => dst.ParentContainer, opt =>
                {
                    // Ignored, so mapping leaves the parent link unset and configuration
                    // validation needs no source for it.
                    opt.Ignore();
                })
                .ForMember(dst => dst.DataSubmissionFileAck, opt =>
                {
                    // The whole source object goes to the nested acknowledgement, which AutoMapper
                    // builds with the map registered below.
                    opt.MapFrom(src => src);
                })
                ;
            
                mapperCfg.CreateMap<Unversioned.DataSubmissionFileAck, Versioned.DataSubmissionFileAck>()
                .ForMember(dst => dst.ParentContainer, opt =>
                {
                    opt.Ignore();
                })
                ;
        }
    }
}
