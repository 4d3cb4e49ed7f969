/*
 * Registers AutoMapper maps in both directions between the version 0600 per-kernel contactless
 * capabilities container and the unversioned ContactlessTerminalCapabilities type, on the
 * configuration expression the caller passes in. The main difference between the two shapes is the
 * kernel id, which is a single value on the versioned side and a byte array on the unversioned
 * side.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
    public static class ContactlessTerminalCapabilitiesPerKernelMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Forward map: KernelId is cast to byte and wrapped in a one-element array, so a
            // kernel id of 2 becomes { 0x02 }. Members with no versioned counterpart are ignored
            // and keep whatever the destination object starts with.
            mapperCfg
                .CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container.ContactlessTerminalCapabilitiesPerKernel,
                    Raldatec.EP2.Model.DataDictionary.Unversioned.Container.ContactlessTerminalCapabilities>()
                .ForMember(x => x.KernelCapabilities, opt => opt.Ignore())
                .ForMember(x => x.KernelId,
                    opt => opt.MapFrom(y => new byte[]
                    {
                        (byte)y.KernelId
                    }))
                .ForMember(x => x.KernelVersion, opt => opt.Ignore())
                .ForMember(x => x.PosImplementationOptions, opt => opt.Ignore())
                .ForMember(x => x.TrxMode, opt => opt.Ignore())
                .ForMember(x => x.TerminalCapabilities,
                    opt => opt.MapFrom(y => y.ContactlessTerminalCapabilities));

            // Reverse map: only KernelId[0] is read, so any further bytes in the array are
            // dropped. Ep2Extensions and ParentContainer are ignored, so mapping never fills them.
            mapperCfg
                .CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Container.ContactlessTerminalCapabilities,
                    Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container.ContactlessTerminalCapabilitiesPerKernel>()
                .ForMember(x => x.KernelId,
                    opt => opt.MapFrom(y => y.KernelId[0]))
                .ForMember(x => x.ParentContainer,
                    opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions,
                    opt => opt.Ignore())
                .ForMember(x => x.ContactlessTerminalCapabilities,
                    opt => opt.MapFrom(y => y.TerminalCapabilities));
        }
    }
}
