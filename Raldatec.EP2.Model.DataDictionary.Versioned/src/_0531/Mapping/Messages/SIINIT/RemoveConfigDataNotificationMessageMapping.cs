/*
 * Registers AutoMapper maps between the 0531 versioned notification message, whose data sits in a
 * nested RemoveConfigDataNotification object, and the flat unversioned
 * RemoveConfigDataNotification. Inbound, AcquirerId, RemoveConfigData, TerminalId and
 * MessageNumber are read from the nested object, and RemoveConfigData is converted by whatever map
 * AutoMapper holds for its type. Outbound, the whole flat source becomes the nested property,
 * which the third map fills by matching member names.
 */
using AutoMapper;
using AutoMapper.Configuration;
using UnversionedDataDictionaryClasses = Raldatec.EP2.Model.DataDictionary.Unversioned;
using VersionedDataDictionaryClasses = Raldatec.EP2.Model.DataDictionary.Versioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SIINIT
{
	/// <summary>
	/// Holds no state and only adds maps to the configuration passed in.
	/// </summary>
	public static class RemoveConfigDataNotificationMessageMapping {
		
		/// <summary>
		/// The outbound maps ignore ParentContainer and Ep2Extensions, so these stay unset. The
		/// third map must be registered before the configuration is built, or the nested
		/// RemoveConfigDataNotification property has no map to fill it.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg) {
			#pragma warning disable CS0162 // Disables warning "Unreachable code detected." which happens with hardargues as it generates if(true)
			
			// Mapping RemoveConfigDataNotificationMessage to RemoveConfigDataNotification
			mapperCfg.CreateMap<VersionedDataDictionaryClasses._0531.Messages.SIINIT.RemoveConfigDataNotificationMessage, UnversionedDataDictionaryClasses.Messages.SIINIT.RemoveConfigDataNotification>()
				.ForMember(
					dst => dst.AcquirerId,
					opt => opt.MapFrom(src => src.RemoveConfigDataNotification.AcquirerId)
				)
				.ForMember(
					dst => dst.RemoveConfigData,
					opt => opt.MapFrom(src => src.RemoveConfigDataNotification.RemoveConfigData)
				)
				.ForMember(
					dst => dst.TerminalId,
					opt => opt.MapFrom(src => src.RemoveConfigDataNotification.TerminalId)
				)
				.ForMember(
					dst => dst.MessageNumber,
					opt => opt.MapFrom(src => src.RemoveConfigDataNotification.MessageNumber)
				);


			// Mapping RemoveConfigDataNotification to RemoveConfigDataNotificationMessage
			mapperCfg.CreateMap<UnversionedDataDictionaryClasses.Messages.SIINIT.RemoveConfigDataNotification, VersionedDataDictionaryClasses._0531.Messages.SIINIT.RemoveConfigDataNotificationMessage>()
				.ForMember(
					dst => dst.ParentContainer,
					opt => opt.Ignore()
				)
				.ForMember(
					dst => dst.Ep2Extensions,
					opt => opt.Ignore()
				)
				.ForMember(
					dst => dst.RemoveConfigDataNotification,
					opt => opt.MapFrom(src => src)
				);

			// Mapping RemoveConfigDataNotification to RemoveConfigDataNotification
			mapperCfg.CreateMap<UnversionedDataDictionaryClasses.Messages.SIINIT.RemoveConfigDataNotification, VersionedDataDictionaryClasses._0531.Messages.SIINIT.RemoveConfigDataNotification>()
				.ForMember(
					dst => dst.ParentContainer,
					opt => opt.Ignore()
				)
				.ForMember(
					dst => dst.Ep2Extensions,
					opt => opt.Ignore()
				);
			
			#pragma warning restore CS0162
		}
	}
}
