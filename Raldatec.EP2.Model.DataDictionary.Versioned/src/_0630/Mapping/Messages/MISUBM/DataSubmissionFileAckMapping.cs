/*
 * Registers three AutoMapper maps between the 0630 MISUBM file acknowledgement types and their
 * unversioned counterpart. The versioned message wraps its fields in a nested
 * DataSubmissionFileAck element, so reading flattens that element and writing rebuilds it. The
 * writing step that turns the message into its nested element needs the third map to be registered
 * on the same configuration.
 */
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.MISUBM
{
    public static class DataSubmissionFileAckMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // This is the flattening map: each of the four destination fields is read through the
            // nested element rather than from the wrapper itself.
            mapperCfg
                .CreateMap
                <_0630.Messages.MISUBM.DataSubmissionFileAckMessage, Model.DataDictionary.Unversioned.Messages.MISUBM.DataSubmissionFileAck>()
                .ForMember
                (dst => dst.AcquirerId, opt => opt.MapFrom<long>(src => src.DataSubmissionFileAck.AcquirerId))
                .ForMember
                (dst => dst.TerminalId, opt => opt.MapFrom<string>(src => src.DataSubmissionFileAck.TerminalId))
                .ForMember
                (dst => dst.PmsId, opt => opt.MapFrom<long>(src => src.DataSubmissionFileAck.PmsId))
                .ForMember
                (dst => dst.MessageNumber, opt => opt.MapFrom<short>(src => src.DataSubmissionFileAck.MessageNumber))
                ;

            // ParentContainer is left unset, and the nested element is built from the whole source
            // object through the map below.
            mapperCfg
                .CreateMap
                <Unversioned.Messages.MISUBM.DataSubmissionFileAck, _0630.Messages.MISUBM.DataSubmissionFileAckMessage>()
                .ForMember
                (dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember
                (dst => dst.DataSubmissionFileAck, opt => opt.MapFrom<Unversioned.Messages.MISUBM.DataSubmissionFileAck>(src => src))
                ;

            // All members other than ParentContainer are filled by AutoMapper's name matching.
            mapperCfg
                .CreateMap
                <Unversioned.Messages.MISUBM.DataSubmissionFileAck, _0630.Messages.MISUBM.DataSubmissionFileAck>()
                .ForMember
                (dst => dst.ParentContainer, opt => opt.Ignore())
                ;
        }
    }
}
