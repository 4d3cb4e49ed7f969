/*
 * Registers three AutoMapper maps for the submission-file notification, following the same pattern
 * as the acknowledgement mapping. One map flattens the versioned wrapper message into the
 * unversioned notification. The other two rebuild the wrapper from the unversioned object. The
 * nested versioned notification produced by the third map always receives a newly created
 * DSFDetail.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.MISUBM
{
    public static class DataSubmissionFileMapping
    {

        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // Each field comes from the nested notification. The sequence counter is mapped
            // explicitly because its source name is DSFSequenceCounter and its destination name is
            // DsfSequenceCounter.
            mapperCfg.CreateMap<DataSubmissionFileNotificationMessage, Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM.DataSubmissionFileNotification>().ForMember(x => x.AcquirerId, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.AcquirerId)).ForMember(x => x.DsfSequenceCounter, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.DSFSequenceCounter)).ForMember(x => x.PmsId, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.PmsId)).ForMember(x => x.TerminalId, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.TerminalId)).ForMember(x => x.MessageNumber, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.MessageNumber));
            // Mapping the whole source to the nested notification makes AutoMapper use the next
            // map to build it; ParentContainer is left unset.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM.DataSubmissionFileNotification, DataSubmissionFileNotificationMessage>().ForMember(dst => dst.ParentContainer, opt => opt.Ignore()).ForMember(dst => dst.DataSubmissionFileNotification, opt => opt.MapFrom(src => src));
            // DSFDetail is not copied from the source: every mapping run creates a new DSFDetail,
            // so its contents are whatever that type's constructor sets.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM.DataSubmissionFileNotification, Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.MISUBM.DataSubmissionFileNotification>().ForMember(dst => dst.DSFDetail, opt => opt.MapFrom(src => new DSFDetail())).ForMember(dst => dst.ParentContainer,opt => opt.Ignore());
        }
    }
}
