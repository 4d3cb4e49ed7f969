/*
 * Registers two-way AutoMapper maps between the versioned per-kernel contactless capabilities
 * container and the unversioned capabilities container, carrying the capabilities across
 * differently named members and converting the kernel id between a single value and a byte array.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    public static class ContactlessTerminalCapabilitiesPerKernelMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<ContactlessTerminalCapabilitiesPerKernel, Unversioned.Container.ContactlessTerminalCapabilities>()
                .ForMember(x => x.KernelCapabilities, opt => opt.Ignore())
                .ForMember(x => x.KernelId, opt => opt.MapFrom(y => new[] { (byte)y.KernelId }))
                .ForMember(x => x.PosImplementationOptions, opt => opt.Ignore())
                .ForMember(x => x.TerminalCapabilities, opt => opt.MapFrom(y => y.ContactlessTerminalCapabilities));

            mapperCfg.CreateMap<Unversioned.Container.ContactlessTerminalCapabilities, ContactlessTerminalCapabilitiesPerKernel>()
                .ForMember(x => x.KernelId, opt => opt.MapFrom(y => y.KernelId[0]))
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ContactlessTerminalCapabilities, opt => opt.MapFrom(y => y.TerminalCapabilities));
        }
    }
}
