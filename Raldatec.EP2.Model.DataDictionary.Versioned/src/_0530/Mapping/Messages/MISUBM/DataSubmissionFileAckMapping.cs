/*
 * Registers AutoMapper maps between the versioned 0530 acknowledgement message and the unversioned
 * DataSubmissionFileAck, in both directions. Inbound, the values are read from the wrapper's
 * nested DataSubmissionFileAck element. Outbound, the wrapper map hands the whole source object to
 * the third map, which builds that nested element. All three maps must be registered on the same
 * configuration for the outbound path to resolve.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using UMisubm = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.MISUBM
{
    public static class DataSubmissionFileAckMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The four ids live on the nested element, not on the wrapper, so each one is read
            // through it explicitly.
            mapperCfg.CreateMap<_0530.Messages.MISUBM.DataSubmissionFileAckMessage, UMisubm.DataSubmissionFileAck>()
                    .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.DataSubmissionFileAck.AcquirerId))
                    .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.DataSubmissionFileAck.TerminalId))
                    .ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => src.DataSubmissionFileAck.PmsId))
                    .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.DataSubmissionFileAck.MessageNumber))
                    ;
            
            mapperCfg.CreateMap<UMisubm.DataSubmissionFileAck, _0530.Messages.MISUBM.DataSubmissionFileAckMessage>()
                    .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                    .ForMember(dst => dst.DataSubmissionFileAck, opt => opt.MapFrom(src => src))
                    ;

            // The mapper never sets ParentContainer on the nested element.
            mapperCfg.CreateMap<UMisubm.DataSubmissionFileAck, _0530.Messages.MISUBM.DataSubmissionFileAck>()
                    .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                    ;
            
        }
    }
}
