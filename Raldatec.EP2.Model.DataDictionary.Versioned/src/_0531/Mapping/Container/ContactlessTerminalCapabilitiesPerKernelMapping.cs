/*
 * Registers two AutoMapper maps between the 0531 per-kernel contactless capabilities container and
 * the unversioned capabilities entry, one for reading and one for writing. Both maps move the
 * capabilities value between differently named members and convert the kernel id between a single
 * value and a byte array.
 */
using System.Collections.Generic;
using AutoMapper;
using AutoMapper.Configuration;

using UnversionedContainer=Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using VersionedContainer=Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
	public static class ContactlessTerminalCapabilitiesPerKernelMapping
	{
		/// <summary>
		/// Reading wraps KernelId in a one-byte array, so a kernel id of 2 becomes {2}. Writing
		/// keeps only element 0, so {2, 7} gives 2 and drops the 7. Members with no counterpart are
		/// ignored so that configuration validation does not report them as unmapped.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Container --> Dictionary (Read)
			mapperCfg.CreateMap<VersionedContainer.ContactlessTerminalCapabilitiesPerKernel, UnversionedContainer.ContactlessTerminalCapabilities>()
				.ForMember(x => x.KernelCapabilities, opt => opt.Ignore())
				.ForMember(x => x.KernelId, opt => opt.MapFrom(y => new byte[] { (byte)y.KernelId }))
				.ForMember(x => x.PosImplementationOptions, opt => opt.Ignore())
				.ForMember(x => x.TerminalCapabilities, opt => opt.MapFrom(y => y.ContactlessTerminalCapabilities))
			;

			// Dictionary --> Container (Write)
			mapperCfg.CreateMap<UnversionedContainer.ContactlessTerminalCapabilities, VersionedContainer.ContactlessTerminalCapabilitiesPerKernel>()
				.ForMember(x => x.KernelId, opt => opt.MapFrom(y => y.KernelId[0]))
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.ContactlessTerminalCapabilities, opt => opt.MapFrom(y => y.TerminalCapabilities))
			;
		}
	}
}
