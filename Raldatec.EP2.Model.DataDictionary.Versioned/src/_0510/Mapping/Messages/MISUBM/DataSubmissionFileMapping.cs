/*
 * Registers AutoMapper maps both ways between the 0510 versioned notification message and the
 * unversioned DataSubmissionFileNotification. Going to unversioned, five fields are read from the
 * message's nested notification, and DSFSequenceCounter is mapped to DsfSequenceCounter. Going
 * back, the whole unversioned object becomes that nested member, and the third map fills it. That
 * map sets DSFDetail to a fresh, empty DSFDetail each time, and it never sets ParentContainer.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.MISUBM
{
	/// <summary>
	/// Has no state; it only adds type maps to the configuration it is given.
	/// </summary>
	public static class DataSubmissionFileMapping
	{
		/// <summary>
		/// Call this on the same configuration before the mapper is built, so that the message map
		/// can find the inner notification map.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Versioned -> Unversioned
			mapperCfg.CreateMap<Versioned._0510.Messages.MISUBM.DataSubmissionFileNotificationMessage, DataSubmissionFileNotification>()
				.ForMember(x => x.AcquirerId, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.AcquirerId))
				.ForMember(x => x.DsfSequenceCounter, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.DSFSequenceCounter))
				.ForMember(x => x.PmsId, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.PmsId))
				.ForMember(x => x.TerminalId, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.TerminalId))
				.ForMember(x => x.MessageNumber, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.MessageNumber))
			;

			// Unversioned -> Versioned
			mapperCfg.CreateMap<DataSubmissionFileNotification, Versioned._0510.Messages.MISUBM.DataSubmissionFileNotificationMessage>()
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.DataSubmissionFileNotification, opt => opt.MapFrom(src => src))
			;

			// Unversioned -> Versioned
			mapperCfg.CreateMap<DataSubmissionFileNotification, Versioned._0510.Messages.MISUBM.DataSubmissionFileNotification>()
				.ForMember(dst => dst.DSFDetail, opt => opt.MapFrom(src => new DSFDetail()))
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
			;

		}
		
	}
}
