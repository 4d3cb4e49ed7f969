/*
 * Maps the _0630 ContactlessTerminalCapabilitiesPerKernel container to the unversioned
 * ContactlessTerminalCapabilities and back. The type names differ, so these explicit CreateMap
 * calls are what pair the two types.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    using AutoMapper;
    using AutoMapper.Configuration;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;
    using u = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

    public static class ContactlessTerminalCapabilitiesPerKernelMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The unversioned TerminalCapabilities member is left unset by this map.
            mapperCfg.CreateMap<ContactlessTerminalCapabilitiesPerKernel, u.ContactlessTerminalCapabilities>()
                .ForMember(x => x.TerminalCapabilities, opt => { opt.Ignore(); });

            // Ep2Extensions and ParentContainer are ignored on the reverse map.
            mapperCfg.CreateMap<u.ContactlessTerminalCapabilities, ContactlessTerminalCapabilitiesPerKernel>()
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); });
        }
    }
}
