/*
 * Registers AutoMapper maps between the versioned 0530 data submission file notification message
 * and the unversioned DataSubmissionFileNotification, in both directions. Inbound, five values are
 * read from the wrapper's nested notification element. Outbound, the wrapper map hands the whole
 * source object to the third map, which builds that nested element.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;
using UMisubm = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.MISUBM
{
    public static class DataSubmissionFileMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<_0530.Messages.MISUBM.DataSubmissionFileNotificationMessage, UMisubm.DataSubmissionFileNotification>()
                    .ForMember(x => x.AcquirerId, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.AcquirerId))
                    .ForMember(x => x.DsfSequenceCounter, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.DSFSequenceCounter))
                    .ForMember(x => x.PmsId, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.PmsId))
                    .ForMember(x => x.TerminalId, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.TerminalId))
                    .ForMember(x => x.MessageNumber, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.MessageNumber));

            mapperCfg.CreateMap<UMisubm.DataSubmissionFileNotification, _0530.Messages.MISUBM.DataSubmissionFileNotificationMessage>()
                     .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                     .ForMember(dst => dst.DataSubmissionFileNotification, opt => opt.MapFrom(src => src));

            mapperCfg.CreateMap<UMisubm.DataSubmissionFileNotification, _0530.Messages.MISUBM.DataSubmissionFileNotification>()
                     .ForMember(dst => dst.DSFDetail, opt => opt.MapFrom(src => new DSFDetail()))
                     .ForMember(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
