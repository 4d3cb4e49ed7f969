/*
 * Registers AutoMapper maps that convert the 0531 versioned acknowledgement message, which holds
 * its fields in a nested RemoveConfigDataAck object, to and from the flat unversioned
 * RemoveConfigDataAck. Reading lifts AcquirerId, TerminalId and MessageNumber out of the nested
 * object. Writing sends the whole flat object into that nested property through the third map,
 * which copies members by matching names.
 */
using AutoMapper;
using AutoMapper.Configuration;
using UnversionedDataDictionaryClasses = Raldatec.EP2.Model.DataDictionary.Unversioned;
using VersionedDataDictionaryClasses = Raldatec.EP2.Model.DataDictionary.Versioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SIINIT
{
	/// <summary>
	/// Holds no state; its only job is adding maps to a configuration supplied by the caller.
	/// </summary>
	public static class RemoveConfigDataAckMessageMapping {
		
		/// <summary>
		/// Call this on the expression before the MapperConfiguration is built, since AutoMapper
		/// looks up the nested RemoveConfigDataAck map only then. Both outbound maps ignore
		/// Ep2Extensions and ParentContainer, so those stay unset on the versioned side.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg) {
			#pragma warning disable CS0162 // Disables warning "Unreachable code detected." which happens with hardargues as it generates if(true)
			
			// Mapping RemoveConfigDataAckMessage to RemoveConfigDataAck
			mapperCfg.CreateMap<VersionedDataDictionaryClasses._0531.Messages.SIINIT.RemoveConfigDataAckMessage, UnversionedDataDictionaryClasses.Messages.SIINIT.RemoveConfigDataAck>()
				.ForMember(
					dst => dst.AcquirerId,
					opt => opt.MapFrom(src => src.RemoveConfigDataAck.AcquirerId)
				)
				.ForMember(
					dst => dst.TerminalId,
					opt => opt.MapFrom(src => src.RemoveConfigDataAck.TerminalId)
				)
				.ForMember(
					dst => dst.MessageNumber,
					opt => opt.MapFrom(src => src.RemoveConfigDataAck.MessageNumber)
				);


			// Mapping RemoveConfigDataAck to RemoveConfigDataAckMessage
			mapperCfg.CreateMap<UnversionedDataDictionaryClasses.Messages.SIINIT.RemoveConfigDataAck, VersionedDataDictionaryClasses._0531.Messages.SIINIT.RemoveConfigDataAckMessage>()
				.ForMember(
					dst => dst.Ep2Extensions,
					opt => opt.Ignore()
				)
				.ForMember(
					dst => dst.ParentContainer,
					opt => opt.Ignore()
				)
				.ForMember(
					dst => dst.RemoveConfigDataAck,
					opt => opt.MapFrom(src => src)
				);

			// Mapping RemoveConfigDataAck to RemoveConfigDataAck
			mapperCfg.CreateMap<UnversionedDataDictionaryClasses.Messages.SIINIT.RemoveConfigDataAck, VersionedDataDictionaryClasses._0531.Messages.SIINIT.RemoveConfigDataAck>()
				.ForPath(
					dst => dst.Ep2Extensions,
					opt => opt.Ignore()
				)
				.ForPath(
					dst => dst.ParentContainer,
					opt => opt.Ignore()
				);
			
			#pragma warning restore CS0162
		}
	}
}
