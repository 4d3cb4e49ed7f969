using AutoMapper.Configuration;

using UnversionedSiconfig = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using VersionedSiconfig = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SICONFIG;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.SICONFIG
{
	/// <summary>
	/// DataMapping class for mapping from unversioned to versioned data model and vice versa
	/// </summary>
	public static class SessionEndMessageMapping
	{
		#region Public Methods

		/// <summary>
		/// Create mapping profiles for SessionEndMessage, only for mapping between corresponding
		/// version and unversioned data model.
		/// </summary>
		/// <param name="mapperCfg">The MapperConfigurationExpression where all mappings should be added.</param>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// The versioned message wraps its fields in a nested SessionEnd element, so each
			// unversioned field is read from that inner object. Any field added there needs its
			// own line here, or AutoMapper will try to match it by name on the wrapper.
			mapperCfg.CreateMap<VersionedSiconfig.SessionEndMessage, UnversionedSiconfig.SessionEnd>()
				.ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.SessionEnd.SCId))
				.ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.SessionEnd.TerminalId))
				.ForMember(dst => dst.LocalDate, opt => opt.MapFrom(src => src.SessionEnd.LocalDate))
				.ForMember(dst => dst.LocalTime, opt => opt.MapFrom(src => src.SessionEnd.LocalTime))
				.ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.SessionEnd.MessageNumber));

			// The whole unversioned object is handed to the nested SessionEnd member, which only
			// works because the mapping registered below exists. Removing it breaks this one.
			mapperCfg.CreateMap<UnversionedSiconfig.SessionEnd, VersionedSiconfig.SessionEndMessage>()
				.ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
				.ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dest => dest.SessionEnd, opt => opt.MapFrom(src => src));

			// Parent links and extension data have no unversioned counterpart and are ignored so
			// that configuration validation does not report them as unmapped.
			mapperCfg.CreateMap<UnversionedSiconfig.SessionEnd, VersionedSiconfig.SessionEnd>()
				.ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
				.ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
		}

		#endregion Public Methods
	} // <<-- SessionEndMessageMapping
} // <<-- RaldatecNumberSpace
