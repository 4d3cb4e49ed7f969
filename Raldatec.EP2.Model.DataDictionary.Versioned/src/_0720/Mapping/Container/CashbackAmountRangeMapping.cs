/*
 * Adds both conversions between the _0720 CashbackAmountRange and the unversioned
 * CashbackAmountRange to the caller's AutoMapper configuration. This must run before that
 * configuration is turned into a mapper.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public static class CashbackAmountRangeMapping 
    {
	    public static void CreateMap(MapperConfigurationExpression mapperCfg)
	    {
		    mapperCfg.CreateMap<CashbackAmountRange, Unversioned.Container.CashbackAmountRange>();

		    // The two ignored members are not filled from the unversioned source.
		    mapperCfg.CreateMap<Unversioned.Container.CashbackAmountRange, CashbackAmountRange>()
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.ParentContainer, opt => opt.Ignore());

	    }
    }
}
