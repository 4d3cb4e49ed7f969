/*
 * Registers two-way AutoMapper maps between the _0520 and unversioned MagStripeRange containers;
 * it only adds entries to the passed configuration expression, so it must run before that
 * expression is built into a mapper configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
    public static class MagStripeRangeMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
			mapperCfg.CreateMap<_0520.Container.MagStripeRange, Unversioned.Container.MagStripeRange>();			

			// Both ignored members are left unset on the produced _0520 object, and configuration
			// validation will not report them as unmapped.
			mapperCfg.CreateMap<Unversioned.Container.MagStripeRange, _0520.Container.MagStripeRange>()
						.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())						
						.ForMember(x => x.ParentContainer, opt => opt.Ignore())						
						;
        }
    }
}
