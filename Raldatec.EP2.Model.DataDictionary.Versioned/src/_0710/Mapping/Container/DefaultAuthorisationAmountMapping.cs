/*
 * Registers two-way AutoMapper maps between the versioned and unversioned
 * DefaultAuthorisationAmount containers, with members copied by matching name.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;

using AutoMapper;
using AutoMapper.Configuration;

using xml = Raldatec.EP2.Model.DataDictionary.Versioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class DefaultAuthorisationAmountMapping
    {
        /// <summary>
        /// Must be run against the configuration expression before the mapper configuration is
        /// built, or the maps it adds are not available.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<DefaultAuthorisationAmount, Unversioned.Container.DefaultAuthorisationAmount>();

            mapperCfg.CreateMap<Unversioned.Container.DefaultAuthorisationAmount, DefaultAuthorisationAmount>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
	}
}
