/*
 * Registers two-way AutoMapper maps between the version 0531 SIINIT session-start message and the
 * unversioned SessionStart model. The message keeps its fields in a nested SessionStart element.
 * Going in, AcquirerId, ConfigDownloadMode, TerminalId and MessageNumber are lifted from that
 * element onto the flat model. Going out, the whole model is passed to the element, which uses the
 * map declared last.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using UnversionedSIINIT = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using VersionedSIINIT = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SIINIT;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SIINIT
{
	public static class SessionStartMessageMapping
	{
		/// <summary>
		/// Adds all three maps to the given configuration, so a mapper built from it can map in
		/// both directions.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Message --> Data model mappings

			mapperCfg
				.CreateMap<VersionedSIINIT.SessionStartMessage, UnversionedSIINIT.SessionStart>()
				.ForMember(
					dst => dst.AcquirerId,
					opt => opt.MapFrom(src => src.SessionStart.AcquirerId))
				.ForMember(
					dst => dst.ConfigDownloadMode,
					opt => opt.MapFrom(src => src.SessionStart.ConfigDownloadMode))
				.ForMember(
					dst => dst.TerminalId,
					opt => opt.MapFrom(src => src.SessionStart.TerminalId))
				.ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.SessionStart.MessageNumber));


			// Data model --> Message mappings
			
			mapperCfg
				.CreateMap<UnversionedSIINIT.SessionStart, VersionedSIINIT.SessionStartMessage>()
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dst => dst.SessionStart, opt => opt.MapFrom(src => src));

			// The element copies the model's fields by name. ForPath excludes Ep2Extensions and
			// ParentContainer, so the element is built without extensions or a container link.
			mapperCfg
				.CreateMap<UnversionedSIINIT.SessionStart, VersionedSIINIT.SessionStart>()
				.ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
		}
	}
}
