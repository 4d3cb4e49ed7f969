/*
 * Builds 0520 ContactlessMagstripeInitData from the same unversioned terminal contactless
 * configuration that the chip mapping reads, in one direction only.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
    public static class ContactlessMagstripeInitDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ApplicationVersionNumber is taken from the magstripe version member, so one source
            // object can fill both chip and magstripe containers with different versions.
            // ParentContainer and Ep2Extensions are ignored.
            mapperCfg.CreateMap<Unversioned.Container.TerminalContactlessApplicationConfigData, _0520.Container.ContactlessMagstripeInitData>()
                     .ForMember(x => x.ApplicationVersionNumber,
                                opt => opt.MapFrom(y => y.ContactlessMagStripeApplicationVersionNumber))
                     .ForMember(x => x.ParentContainer,
                                opt => opt.Ignore())
                     .ForMember(x => x.Ep2Extensions,
                                opt => opt.Ignore());
        }
    }
}
