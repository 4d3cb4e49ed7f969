/*
 * Registers AutoMapper maps between the 0610 versioned data submission file notification message
 * and the unversioned notification. The message-to-unversioned map copies five fields out of the
 * message's nested notification. The reverse map wraps the unversioned object by mapping it whole
 * into that nested notification, which relies on the third map. That third map leaves the parent
 * link unset and gives each nested notification a fresh, empty DSFDetail.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using AutoMapper;
using AutoMapper.Configuration;
using UNVMISUBM = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Common = Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.MISUBM
{
    using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;
    using Versioned = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.MISUBM;
    public static class DataSubmissionFileMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each unversioned member is read from the message's nested
            // DataSubmissionFileNotification, and DsfSequenceCounter takes its value from the
            // differently cased DSFSequenceCounter.
            mapperCfg.CreateMap<Versioned.DataSubmissionFileNotificationMessage, UNVMISUBM.DataSubmissionFileNotification>()
               
                .ForMember(x => x.AcquirerId, opt =>
                                opt.MapFrom(y => y.DataSubmissionFileNotification.AcquirerId))

                .ForMember(x => x.DsfSequenceCounter, opt =>
                                opt.MapFrom(y => y.DataSubmissionFileNotification.DSFSequenceCounter))

                .ForMember(x => x.PmsId, opt =>
                                opt.MapFrom(y => y.DataSubmissionFileNotification.PmsId))

                .ForMember(x => x.TerminalId, opt =>
                                opt.MapFrom(y => y.DataSubmissionFileNotification.TerminalId))

                .ForMember(x => x.MessageNumber, opt =>
                                opt.MapFrom(y => y.DataSubmissionFileNotification.MessageNumber))
                ;
         
            mapperCfg.CreateMap<UNVMISUBM.DataSubmissionFileNotification, Versioned.DataSubmissionFileNotificationMessage>()

                .ForMember(dst => dst.ParentContainer, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.DataSubmissionFileNotification, opt =>
                {
                    // The whole unversioned object becomes the source for the nested notification,
                    // which the map below handles.
                    opt.MapFrom(src => src);
                })
            ;

            mapperCfg.CreateMap<UNVMISUBM.DataSubmissionFileNotification, Versioned.DataSubmissionFileNotification>()

              .ForMember(dst => dst.DSFDetail, opt =>
              {
                  // No source value is used here: every mapped notification gets a new
                  // default-constructed DSFDetail, so its detail always starts empty.
                  opt.MapFrom(src => new Container.DSFDetail());
              })
              .ForMember(dst => dst.ParentContainer, opt =>
              {
                  opt.Ignore();
              })
              ;
        }
    }
}
