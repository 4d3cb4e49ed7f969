/*
 * Registers AutoMapper maps between the unversioned data submission file notification and the 0531
 * notification message, whose payload sits in a nested notification object. The first map lifts
 * five nested fields onto the flat unversioned type. The second and third maps go the other way
 * and wrap the flat object into the nested member. The reverse direction supplies only an empty
 * detail block, so no detail content is carried over from the unversioned type.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;
using DataSubmissionFileNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM.DataSubmissionFileNotification;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.MISUBM
{
    public static class DataSubmissionFileMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The sequence counter is mapped explicitly because its name is cased differently on
            // each side: DsfSequenceCounter on the flat type and DSFSequenceCounter on the nested
            // one.
            mapperCfg.CreateMap<DataSubmissionFileNotificationMessage, DataSubmissionFileNotification>()
                .ForMember(
                    x => x.AcquirerId,
                    opt => opt.MapFrom(y => y.DataSubmissionFileNotification.AcquirerId))
                .ForMember(
                    x => x.DsfSequenceCounter,
                    opt => opt.MapFrom(y => y.DataSubmissionFileNotification.DSFSequenceCounter))
                .ForMember(
                    x => x.PmsId,
                    opt => opt.MapFrom(y => y.DataSubmissionFileNotification.PmsId))
                .ForMember(
                    x => x.TerminalId,
                    opt => opt.MapFrom(y => y.DataSubmissionFileNotification.TerminalId))
                .ForMember(
                    x => x.MessageNumber,
                    opt => opt.MapFrom(y => y.DataSubmissionFileNotification.MessageNumber));

            // Mapping the whole flat notification onto the nested member makes AutoMapper use the
            // third map below to build it, so that map must be registered in the same
            // configuration.
            mapperCfg.CreateMap<DataSubmissionFileNotification, DataSubmissionFileNotificationMessage>()
                .ForMember(
                    dst => dst.ParentContainer,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.DataSubmissionFileNotification,
                    opt => opt.MapFrom(src => src));

            // DSFDetail gets a fresh empty instance on every mapping, so the versioned
            // notification never has a null detail. Its contents stay at their defaults, and
            // ParentContainer is left unset.
            mapperCfg.CreateMap<DataSubmissionFileNotification, Versioned._0531.Messages.MISUBM.DataSubmissionFileNotification>()
                .ForMember(
                    dst => dst.DSFDetail,
                    opt => opt.MapFrom(src => new DSFDetail()))
                .ForMember(
                    dst => dst.ParentContainer,
                    opt => opt.Ignore());
        }
    }
}
