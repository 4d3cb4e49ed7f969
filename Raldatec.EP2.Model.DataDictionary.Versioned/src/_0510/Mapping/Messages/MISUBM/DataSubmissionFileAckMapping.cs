/*
 * Registers AutoMapper maps both ways between the 0510 versioned acknowledgement message and the
 * unversioned DataSubmissionFileAck. Going to unversioned, the four fields are read from the
 * message's nested DataSubmissionFileAck. Going back, the whole unversioned object becomes that
 * nested member, which the third map then fills.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.MISUBM
{
	/// <summary>
	/// Has no state; it only adds type maps to the configuration it is given.
	/// </summary>
	public static class DataSubmissionFileAckMapping
	{
		/// <summary>
		/// All three maps must go into the same configuration, because the message map relies on
		/// the inner versioned map being present when the mapper is built.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Versioned -> Unversioned
			mapperCfg.CreateMap<Versioned._0510.Messages.MISUBM.DataSubmissionFileAckMessage, DataSubmissionFileAck>()
				.ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.DataSubmissionFileAck.AcquirerId))
				.ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.DataSubmissionFileAck.TerminalId))
				.ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => src.DataSubmissionFileAck.PmsId))
				.ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.DataSubmissionFileAck.MessageNumber))
			;

			// Unversioned -> Versioned
			mapperCfg.CreateMap<DataSubmissionFileAck, Versioned._0510.Messages.MISUBM.DataSubmissionFileAckMessage>()
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.DataSubmissionFileAck, opt => opt.MapFrom(src => src))
			;

			// Unversioned -> Versioned
			mapperCfg.CreateMap<DataSubmissionFileAck, Versioned._0510.Messages.MISUBM.DataSubmissionFileAck>()
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
			;

		}
		
	}
}
