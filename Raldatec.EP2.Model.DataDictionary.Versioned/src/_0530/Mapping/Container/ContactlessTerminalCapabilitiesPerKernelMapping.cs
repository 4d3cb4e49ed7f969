/*
 * Maps between the versioned per-kernel contactless capabilities container and the unversioned
 * capabilities container in both directions. It converts the kernel id between a single value and
 * a byte array and pairs ContactlessTerminalCapabilities with TerminalCapabilities.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container
{
    public static class ContactlessTerminalCapabilitiesPerKernelMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Model.DataDictionary.Versioned._0530.Container.ContactlessTerminalCapabilitiesPerKernel, Model.DataDictionary.Unversioned.Container.ContactlessTerminalCapabilities>()
                .ForMember(x => x.KernelCapabilities, opt => opt.Ignore())
                .ForMember(x => x.KernelId, opt => opt.MapFrom(y => new byte[] { (byte)y.KernelId }))
                .ForMember(x => x.DataExchangeFlag, opt => opt.Ignore())
                .ForMember(x => x.KernelVersion, opt => opt.Ignore())
                .ForMember(x => x.PosImplementationOptions, opt => opt.Ignore())
                .ForMember(x => x.TrxMode, opt => opt.Ignore())
                .ForMember(x => x.TerminalCapabilities, opt => opt.MapFrom(y => y.ContactlessTerminalCapabilities));

            mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Container.ContactlessTerminalCapabilities, Model.DataDictionary.Versioned._0530.Container.ContactlessTerminalCapabilitiesPerKernel>()
                .ForMember(x => x.KernelId, opt => opt.MapFrom(y => y.KernelId[0]))
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ContactlessTerminalCapabilities, opt => opt.MapFrom(y => y.TerminalCapabilities));
        }
    }
}
