/*
 * Registers AutoMapper maps in both directions between
 * V720.ContactlessTerminalCapabilitiesPerKernel and UV.ContactlessTerminalCapabilities, using the
 * configuration expression the caller passes in.
 */
using AutoMapper;
using AutoMapper.Configuration;

using V720 = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using UV = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public static class ContactlessTerminalCapabilitiesPerKernelMapping
    {

        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // TerminalCapabilities is ignored, so the mapper never sets it on the unversioned
            // object; members with matching names are still copied.
            mapperCfg.CreateMap<V720.ContactlessTerminalCapabilitiesPerKernel, UV.ContactlessTerminalCapabilities>()
                .ForMember(x => x.TerminalCapabilities, opt => opt.Ignore());

            // ParentContainer and Ep2Extensions are excluded, so they keep whatever the versioned
            // destination already holds.
            mapperCfg.CreateMap<UV.ContactlessTerminalCapabilities, V720.ContactlessTerminalCapabilitiesPerKernel>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

        }
    }
}
