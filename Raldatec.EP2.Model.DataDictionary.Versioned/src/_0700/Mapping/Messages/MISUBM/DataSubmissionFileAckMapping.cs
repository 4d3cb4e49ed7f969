/*
 * Registers AutoMapper maps that convert an MISUBM data submission file acknowledgement between
 * two shapes: the versioned 0700 message wrapper, which holds a nested DataSubmissionFileAck, and
 * the flat unversioned DataSubmissionFileAck. Inbound, the nested fields are lifted onto the flat
 * type. Outbound, the flat object is wrapped by mapping it into the nested versioned type.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.Common.AmountLibrary;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using VersionedMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.MISUBM;
using UnversionedMessage = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.MISUBM
{
    public static class DataSubmissionFileAckMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Versioned to unversioned: the four named fields are read through the nested
            // acknowledgement rather than from the wrapper itself.
            mapperCfg.CreateMap<VersionedMessage.DataSubmissionFileAckMessage, UnversionedMessage.DataSubmissionFileAck>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom<long>(src => src.DataSubmissionFileAck.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom<string>(src => src.DataSubmissionFileAck.TerminalId))                
                .ForMember(dst => dst.PmsId, opt => opt.MapFrom<long>(src => src.DataSubmissionFileAck.PmsId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom<short>(src => src.DataSubmissionFileAck.MessageNumber));
            
            // Passing the whole flat source to DataSubmissionFileAck makes AutoMapper build the
            // nested object with the map registered below.
            mapperCfg.CreateMap<UnversionedMessage.DataSubmissionFileAck, VersionedMessage.DataSubmissionFileAckMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.DataSubmissionFileAck, opt => opt.MapFrom(src => src));
            
            // ParentContainer is left unset on both the wrapper and the nested object.
            mapperCfg.CreateMap<UnversionedMessage.DataSubmissionFileAck, VersionedMessage.DataSubmissionFileAck>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
