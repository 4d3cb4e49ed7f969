/*
 * Registers AutoMapper maps that convert an MISUBM data submission file notification between two
 * shapes: the versioned 0700 message wrapper, which holds a nested DataSubmissionFileNotification,
 * and the flat unversioned DataSubmissionFileNotification. The inbound map flattens the nested
 * fields. The outbound pair rebuilds the wrapper by mapping the flat object into the nested type,
 * leaving ParentContainer unset.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.Common.AmountLibrary;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using VersionedMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.MISUBM;
using UnversionedMessage = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.MISUBM
{
    public static class DataSubmissionFileMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // PmsId and the sequence counter are read as nullable values. The nested counter is
            // named DSFSequenceCounter, while the flat one is DsfSequenceCounter.
            mapperCfg.CreateMap<VersionedMessage.DataSubmissionFileNotificationMessage, UnversionedMessage.DataSubmissionFileNotification>()
                .ForMember(x => x.AcquirerId, opt => opt.MapFrom<long>(y => y.DataSubmissionFileNotification.AcquirerId))
                .ForMember(x => x.DsfSequenceCounter, opt => opt.MapFrom<int?>(y => y.DataSubmissionFileNotification.DSFSequenceCounter))
                .ForMember(x => x.PmsId, opt => opt.MapFrom<long?>(y => y.DataSubmissionFileNotification.PmsId))
                .ForMember(x => x.TerminalId, opt => opt.MapFrom<string>(y => y.DataSubmissionFileNotification.TerminalId))                
                .ForMember(x => x.MessageNumber, opt => opt.MapFrom<short>(y => y.DataSubmissionFileNotification.MessageNumber));
            
            // The whole flat source feeds the nested notification, so the map registered next
            // builds it.
            mapperCfg.CreateMap<UnversionedMessage.DataSubmissionFileNotification, VersionedMessage.DataSubmissionFileNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.DataSubmissionFileNotification, opt => opt.MapFrom(src => src));
            
            // DSFDetail is set to a freshly constructed DSFDetail rather than anything taken from
            // the source, so the outbound notification carries a default detail object whatever
            // the flat input holds.
            mapperCfg.CreateMap<UnversionedMessage.DataSubmissionFileNotification, VersionedMessage.DataSubmissionFileNotification>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.DSFDetail, opt => opt.MapFrom(src => new VersionedContainer.DSFDetail()));

        }
    }
}
