/*
 * Maps the per-kernel _0620 ContactlessTerminalCapabilitiesPerKernel onto the unversioned
 * ContactlessTerminalCapabilities and back. The two types have different names, so only same-named
 * members carry over and the rest are ignored explicitly.
 */
using AutoMapper;
using AutoMapper.Configuration;
using ContainerModel = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public static class ContactlessTerminalCapabilitiesPerKernelMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // KernelCapabilities, PosImplementationOptions and TerminalCapabilities are not filled
            // from the _0620 object. After this map they keep the destination's existing values.
            mapperCfg.CreateMap<_0620.Container.ContactlessTerminalCapabilitiesPerKernel, ContainerModel.ContactlessTerminalCapabilities>()
                .ForMember(x => x.KernelCapabilities, opt => opt.Ignore())
                .ForMember(x => x.PosImplementationOptions, opt => opt.Ignore())
                .ForMember(x => x.TerminalCapabilities, opt => opt.Ignore());
            
            // The reverse map copies same-named members into the per-kernel type and leaves
            // Ep2Extensions and ParentContainer untouched.
            mapperCfg.CreateMap<ContainerModel.ContactlessTerminalCapabilities, _0620.Container.ContactlessTerminalCapabilitiesPerKernel>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
