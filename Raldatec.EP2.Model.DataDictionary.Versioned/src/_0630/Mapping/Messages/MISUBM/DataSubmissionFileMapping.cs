/*
 * Registers AutoMapper maps that convert the 0630 MISUBM data submission file notification to and
 * from its unversioned form. Reading pulls five fields out of the nested
 * DataSubmissionFileNotification element of the versioned message. Writing maps the whole
 * unversioned object into that nested element using the third map, so all three maps have to be
 * registered on the same configuration.
 */
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.MISUBM
{
    using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;
    public static class DataSubmissionFileMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The unversioned DsfSequenceCounter is filled from the versioned DSFSequenceCounter,
            // whose name differs in case.
            mapperCfg
                .CreateMap
                <_0630.Messages.MISUBM.DataSubmissionFileNotificationMessage, Model.DataDictionary.Unversioned.Messages.MISUBM.DataSubmissionFileNotification>()
                .ForMember
                (x => x.AcquirerId, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.AcquirerId))
                .ForMember
                (x => x.DsfSequenceCounter, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.DSFSequenceCounter))
                .ForMember
                (x => x.PmsId, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.PmsId))
                .ForMember
                (x => x.TerminalId, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.TerminalId))
                .ForMember
                (x => x.MessageNumber, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.MessageNumber))
                ;

            // The nested element is created from the source object itself rather than from one of
            // its members.
            mapperCfg
                .CreateMap
                <Unversioned.Messages.MISUBM.DataSubmissionFileNotification, _0630.Messages.MISUBM.DataSubmissionFileNotificationMessage>()
                .ForMember
                (dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember
                (dst => dst.DataSubmissionFileNotification, opt => opt.MapFrom<Unversioned.Messages.MISUBM.DataSubmissionFileNotification>(src => src))
                ;
                
            mapperCfg
                .CreateMap
                <Unversioned.Messages.MISUBM.DataSubmissionFileNotification, _0630.Messages.MISUBM.DataSubmissionFileNotification>()
                .ForMember
                (dst => dst.DSFDetail, opt => opt.MapFrom(src => new Container.DSFDetail()))
                .ForMember
                (dst => dst.ParentContainer, opt => opt.Ignore())
                ;
        }
    }
}
