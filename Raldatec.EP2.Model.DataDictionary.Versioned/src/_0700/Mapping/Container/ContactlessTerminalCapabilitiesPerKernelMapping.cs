/*
 * Maps the versioned per-kernel contactless terminal capabilities to and from the unversioned
 * ContactlessTerminalCapabilities type. The two type names differ, so members pair up by member
 * name rather than by type name.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
    public static class ContactlessTerminalCapabilitiesPerKernelMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg )
        {
            // TerminalCapabilities is ignored on the unversioned result and stays as the new
            // object leaves it.
            mapperCfg.CreateMap<ContactlessTerminalCapabilitiesPerKernel, Unversioned.Container.ContactlessTerminalCapabilities>()
                .ForMember(x => x.TerminalCapabilities, opt => opt.Ignore());
            mapperCfg.CreateMap<Unversioned.Container.ContactlessTerminalCapabilities, ContactlessTerminalCapabilitiesPerKernel>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
