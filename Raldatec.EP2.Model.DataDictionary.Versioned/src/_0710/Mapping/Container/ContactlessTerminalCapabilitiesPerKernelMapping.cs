/*
 * Registers the two-way AutoMapper maps between the versioned per-kernel contactless terminal
 * capabilities container and the unversioned ContactlessTerminalCapabilities model, with members
 * of matching names copied by convention.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;

using AutoMapper;
using AutoMapper.Configuration;

using xml = Raldatec.EP2.Model.DataDictionary.Versioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class ContactlessTerminalCapabilitiesPerKernelMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // TerminalCapabilities on the unversioned side is not filled from the per-kernel
            // container, so it keeps whatever value the destination already had.
            mapperCfg.CreateMap<ContactlessTerminalCapabilitiesPerKernel, Unversioned.Container.ContactlessTerminalCapabilities>()
                .ForMember(x => x.TerminalCapabilities, opt => opt.Ignore());

            mapperCfg.CreateMap<Unversioned.Container.ContactlessTerminalCapabilities, ContactlessTerminalCapabilitiesPerKernel>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
