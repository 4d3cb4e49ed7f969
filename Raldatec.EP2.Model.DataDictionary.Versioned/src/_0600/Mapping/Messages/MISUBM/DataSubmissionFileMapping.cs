/*
 * Registers the AutoMapper maps that convert the 0600 MISUBM data submission file notification to
 * and from its unversioned form. They follow the same wrapper-and-body pattern as the
 * acknowledgement maps. Reading flattens the nested notification body into five fields. Writing
 * copies the unversioned object into the body and adds a DSFDetail container.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.MISUBM
{
	public static class DataSubmissionFileMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// DsfSequenceCounter is read from the body's DSFSequenceCounter, whose name is spelled
			// differently; the other four fields keep their names.
			mapperCfg.CreateMap<Versioned._0600.Messages.MISUBM.DataSubmissionFileNotificationMessage, Unversioned.Messages.MISUBM.DataSubmissionFileNotification>()
				.ForMember(x => x.AcquirerId, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.AcquirerId))
				.ForMember(x => x.DsfSequenceCounter, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.DSFSequenceCounter))
				.ForMember(x => x.PmsId, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.PmsId))
				.ForMember(x => x.TerminalId, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.TerminalId))
				.ForMember(x => x.MessageNumber, opt => opt.MapFrom(y => y.DataSubmissionFileNotification.MessageNumber));
			
			// The wrapper gets no ParentContainer, and its body is built by the next map from the
			// same unversioned object.
			mapperCfg.CreateMap<Unversioned.Messages.MISUBM.DataSubmissionFileNotification, Versioned._0600.Messages.MISUBM.DataSubmissionFileNotificationMessage>()
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.DataSubmissionFileNotification, opt => opt.MapFrom(src => src));
			// DSFDetail is never copied from the source. Each write gives the body a newly
			// constructed DSFDetail, so it holds only whatever that constructor sets.
			mapperCfg.CreateMap<Unversioned.Messages.MISUBM.DataSubmissionFileNotification, Versioned._0600.Messages.MISUBM.DataSubmissionFileNotification>()
				.ForMember(dst => dst.DSFDetail, opt => opt.MapFrom(src => new Versioned._0600.Container.DSFDetail()))
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore());
		}
	}
}
