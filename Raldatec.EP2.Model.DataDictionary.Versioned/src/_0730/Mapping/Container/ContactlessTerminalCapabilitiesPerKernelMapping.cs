/*
 * Registers two-way AutoMapper maps between the kernel-specific contactless capabilities container
 * of this data dictionary version and the version-independent ContactlessTerminalCapabilities.
 * Members not named here are matched by name under AutoMapper's conventions.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public static class ContactlessTerminalCapabilitiesPerKernelMapping
    {
        /// <summary>
        /// Must run against the configuration expression before a mapper is built from it, or
        /// neither direction can be mapped.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Versioned -> Unversioned
            mapperCfg
                .CreateMap<ContactlessTerminalCapabilitiesPerKernel, ContactlessTerminalCapabilities>()
                .ForMember(x => x.TerminalCapabilities, opt => opt.Ignore());

            // Unversioned -> Versioned
            mapperCfg
                .CreateMap<ContactlessTerminalCapabilities, ContactlessTerminalCapabilitiesPerKernel>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
