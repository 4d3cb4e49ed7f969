/*
 * Registers two-way AutoMapper maps between the 0730 versioned data submission file notification
 * message and its flat unversioned form. Reading lifts five fields from the nested payload.
 * Writing maps the whole flat object into that payload through the third map, which must be
 * registered on the same configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Ep2MessageVersioned = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.MISUBM;
using Ep2MessageUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Ep2ContainerVersioned = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using Ep2ContainerUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Ep2Container = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2Container;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.MISUBM
{
    public static class DataSubmissionFileMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Every field comes from the nested notification payload, including the sequence
            // counter, whose name differs in casing between the two models.
            mapperCfg.CreateMap<Ep2MessageVersioned.DataSubmissionFileNotificationMessage, Ep2MessageUnversioned.DataSubmissionFileNotification>()
                .ForMember(x => x.AcquirerId, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.AcquirerId))
                .ForMember(x => x.DsfSequenceCounter, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.DSFSequenceCounter))
                .ForMember(x => x.PmsId, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.PmsId))
                .ForMember(x => x.TerminalId, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.TerminalId))
                .ForMember(x => x.MessageNumber, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.MessageNumber));

            mapperCfg.CreateMap<Ep2MessageUnversioned.DataSubmissionFileNotification, Ep2MessageVersioned.DataSubmissionFileNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.DataSubmissionFileNotification, opt => opt.MapFrom(src => src));

            // The flat form carries no detail data, so each conversion attaches a new empty
            // DSFDetail. The parent link stays unset, and the remaining members are matched by
            // name.
            mapperCfg.CreateMap<Ep2MessageUnversioned.DataSubmissionFileNotification, Ep2MessageVersioned.DataSubmissionFileNotification>()
                .ForMember(dst => dst.DSFDetail, opt => opt.MapFrom(src => new Ep2ContainerVersioned.DSFDetail()))
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
