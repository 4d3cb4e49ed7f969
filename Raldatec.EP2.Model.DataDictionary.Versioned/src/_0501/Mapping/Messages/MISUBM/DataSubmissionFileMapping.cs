/*
 * Registers the AutoMapper maps between the versioned 0501 MISUBM notification message and the
 * unversioned DataSubmissionFileNotification. Reading a message flattens its nested notification's
 * fields into the unversioned type. Writing passes the whole unversioned object to the third map
 * to fill the nested notification. That third map also supplies a DSFDetail.
 */
using DataSubmissionFileNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM.DataSubmissionFileNotification;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.MISUBM;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.MISUBM
{
    public static class DataSubmissionFileMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<DataSubmissionFileNotificationMessage, DataSubmissionFileNotification>()
                .ForMember(x => x.AcquirerId, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.AcquirerId))
                .ForMember(x => x.DsfSequenceCounter, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.DSFSequenceCounter))
                .ForMember(x => x.PmsId, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.PmsId))
                .ForMember(x => x.TerminalId, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.TerminalId))
                .ForMember(x => x.MessageNumber, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.MessageNumber))
                ;
            // ParentContainer is ignored, and the nested notification comes from the map below
            // applied to the whole source.
            mapperCfg.CreateMap<DataSubmissionFileNotification,DataSubmissionFileNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.DataSubmissionFileNotification, opt => opt.MapFrom(src => src));
            mapperCfg.CreateMap<DataSubmissionFileNotification, Versioned._0501.Messages.MISUBM.DataSubmissionFileNotification>()
                .ForMember(dst => dst.DSFDetail, opt => opt.MapFrom(src => new DSFDetail()))
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
