/*
 * Registers two-way AutoMapper maps between the version 0531 SIINIT session-end message and the
 * unversioned SessionEnd model. The message keeps its fields in a nested SessionEnd element. Going
 * in, those nested fields are copied onto the flat model. Going out, the whole model is handed to
 * the nested element, which uses its own map, declared last.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using UnversionedSIINIT = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using VersionedSIINIT = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SIINIT;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SIINIT
{
	public static class SessionEndMessageMapping
	{
		/// <summary>
		/// All three maps are added to one configuration, because the outbound message map needs
		/// the element map to fill SessionEnd.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// message --> data model mappings

			mapperCfg
				.CreateMap<VersionedSIINIT.SessionEndMessage, UnversionedSIINIT.SessionEnd>()
				.ForMember(
					dst => dst.AcquirerId,
					opt => opt.MapFrom(src => src.SessionEnd.AcquirerId))
				.ForMember(
					dst => dst.TerminalId,
					opt => opt.MapFrom(src => src.SessionEnd.TerminalId))
				.ForMember(
					dst => dst.TransactionSequenceCounter,
					opt => opt.MapFrom(src => src.SessionEnd.TransactionSequenceCounter))
				.ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.SessionEnd.MessageNumber));


			// data model --> message mappings

			mapperCfg
				.CreateMap<UnversionedSIINIT.SessionEnd, VersionedSIINIT.SessionEndMessage>()
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dst => dst.SessionEnd, opt => opt.MapFrom(src => src));


			// The element takes the model's fields by matching member names. ParentContainer and
			// Ep2Extensions are excluded, so they stay unset and are not reported as unmapped.
			mapperCfg
				.CreateMap<UnversionedSIINIT.SessionEnd, VersionedSIINIT.SessionEnd>()
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
		}
	}
}
