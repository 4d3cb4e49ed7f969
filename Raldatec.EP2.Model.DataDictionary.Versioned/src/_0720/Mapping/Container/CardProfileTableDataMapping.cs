/*
 * Registers two AutoMapper type maps between the _0720 CardProfileTableData container and its
 * unversioned counterpart, one per direction, on a configuration the caller builds after this
 * call.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public static class CardProfileTableDataMapping 
    {
	    public static void CreateMap(MapperConfigurationExpression mapperCfg)
	    {
		    mapperCfg.CreateMap<CardProfileTableData, Unversioned.Container.CardProfileTableData>();

		    // Ignoring Ep2Extensions and ParentContainer leaves them unset on the result.
		    mapperCfg.CreateMap<Unversioned.Container.CardProfileTableData, CardProfileTableData>()
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.ParentContainer, opt => opt.Ignore());

	    }
    }
}
