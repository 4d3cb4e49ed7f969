using AutoMapper.Configuration;

using UnversionedSiconfig = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using VersionedSiconfig = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SICONFIG;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.SICONFIG
{
	/// <summary>
	/// DataMapping class for mapping from unversioned to versioned data model and vice versa
	/// </summary>
	public static class SessionStartMessageMapping
	{
		#region Public Methods

		/// <summary>
		/// Create mapping profiles for SessionStartMessage, only for mapping between corresponding
		/// version and unversioned data model.
		/// </summary>
		/// <param name="mapperCfg">The MapperConfigurationExpression where all mappings should be added.</param>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Only mode, SC id, terminal and message number are read from the nested SessionStart
			// element; this message carries no date or time fields.
			mapperCfg.CreateMap<VersionedSiconfig.SessionStartMessage, UnversionedSiconfig.SessionStart>()
				.ForMember(dest => dest.ConfigDownloadMode, opt => opt.MapFrom(src => src.SessionStart.ConfigDownloadMode))
				.ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.SessionStart.SCId))
				.ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.SessionStart.TerminalId))
				.ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.SessionStart.MessageNumber));

			// The nested SessionStart is built from the same source through the mapping below.
			mapperCfg.CreateMap<UnversionedSiconfig.SessionStart, VersionedSiconfig.SessionStartMessage>()
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.SessionStart, opt => opt.MapFrom(src => src));

			// ForPath is used here where the end-message mapping uses ForMember; for these
			// top-level members both leave the value unset.
			mapperCfg.CreateMap<UnversionedSiconfig.SessionStart, VersionedSiconfig.SessionStart>()
				.ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
		}

		#endregion Public Methods
	} // <<-- SessionStartMessageMapping
} // <<-- RaldatecNumberSpace
