/*
 * Registers the AutoMapper maps that convert the 0600 MISUBM file acknowledgement message to and
 * from its unversioned form. Reading flattens four fields out of the nested DataSubmissionFileAck
 * body. Writing copies the unversioned object into a new body, and ParentContainer is left unset.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.MISUBM
{
	public static class DataSubmissionFileAckMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Each member is read from the nested body, not from the wrapper's own properties.
			mapperCfg.CreateMap<Versioned._0600.Messages.MISUBM.DataSubmissionFileAckMessage, Unversioned.Messages.MISUBM.DataSubmissionFileAck>()
				.ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.DataSubmissionFileAck.AcquirerId))
				.ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.DataSubmissionFileAck.TerminalId))
				.ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => src.DataSubmissionFileAck.PmsId))
				.ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.DataSubmissionFileAck.MessageNumber));
			
			// MapFrom(src => src) builds the body from the whole unversioned object, which depends
			// on the body map registered below.
			mapperCfg.CreateMap<Unversioned.Messages.MISUBM.DataSubmissionFileAck, Versioned._0600.Messages.MISUBM.DataSubmissionFileAckMessage>()
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.DataSubmissionFileAck, opt => opt.MapFrom(src => src));
			// Members of the body other than ParentContainer map by matching names.
			mapperCfg.CreateMap<Unversioned.Messages.MISUBM.DataSubmissionFileAck, Versioned._0600.Messages.MISUBM.DataSubmissionFileAck>()
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore());
		}
	}
}
