/*
 * Registers AutoMapper maps in both directions between the unversioned container records and their
 * _0630 counterparts, so product records and their nested record types can be translated either
 * way. Members with matching names are copied by AutoMapper's naming convention. Members that
 * differ between the two models are configured explicitly. When mapping into the _0630 types,
 * ParentContainer and Ep2Extensions are always ignored. Amounts are unwrapped to nullable longs
 * going into _0630 and rebuilt through Ep2ContainerAmountConverter coming back.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
	public static class ProductRecordsMapping
	{
	/// <summary>
	/// Adds maps to the given configuration expression, so it must run before a mapper
	/// configuration is built from that expression.
	/// </summary>
	public static void CreateMap(MapperConfigurationExpression mapperCfg)
	{
		// The order-reference list is named RecordsECommerce in _0630, so the two lists are paired
		// explicitly in each direction.
		mapperCfg.CreateMap<Unversioned.Container.ProductRecords, _0630.Container.ProductRecords>()
		.ForMember(x => x.RecordsECommerce, opt => opt.MapFrom(src => src.RecordsOrderReference))
		.ForMember(x => x.ParentContainer,  opt=> opt.Ignore())
		.ForMember(x => x.Ep2Extensions,    opt => opt.Ignore());

		mapperCfg.CreateMap<_0630.Container.ProductRecords, Unversioned.Container.ProductRecords>()
		.ForMember(x => x.RecordsOrderReference, opt => opt.MapFrom(src => src.RecordsECommerce));

		// A null Price stays null. Otherwise only its Value is copied, so a Price whose Value is
		// 1250 becomes 1250.
		mapperCfg.CreateMap<Unversioned.Container.RecordOrderReference, _0630.Container.RecordECommerce>()
		.ForMember(x => x.ParentContainer,   opt => opt.Ignore())
		.ForMember(x => x.Price,             opt => opt.MapFrom(src => src.Price != null ? src.Price.Value : (long?) null))
		.ForMember(x => x.Ep2Extensions,     opt => opt.Ignore());

		// The whole source record is passed to the converter along with the raw long, so the
		// rebuilt amount can draw on the record as well as the number.
		mapperCfg.CreateMap<_0630.Container.RecordECommerce, Unversioned.Container.RecordOrderReference>()
		.ForMember(x => x.Price,             opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price )));

		// No member needs special handling here, so name matching alone fills the unversioned
		// airline record.
		mapperCfg.CreateMap<_0630.Container.RecordAirline, Unversioned.Container.RecordAirline>();

		mapperCfg.CreateMap<Unversioned.Container.RecordAirline, _0630.Container.RecordAirline>()
		.ForMember(x => x.ParentContainer,   opt=> opt.Ignore())
		.ForMember(x => x.Ep2Extensions,     opt=> opt.Ignore());

		mapperCfg.CreateMap<_0630.Container.FlightLeg, Unversioned.Container.FlightLeg>();
		mapperCfg.CreateMap<Unversioned.Container.FlightLeg, _0630.Container.FlightLeg>()
		.ForMember(x => x.ParentContainer,   opt=> opt.Ignore())
		.ForMember(x => x.Ep2Extensions,     opt=> opt.Ignore());

		// Both fuel amounts are rebuilt through the same converter, each paired with this record.
		mapperCfg.CreateMap<_0630.Container.RecordFuel, Unversioned.Container.RecordFuel>()
		.ForMember(x => x.Price,             opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)))
		.ForMember(x => x.UnitPrice,         opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.UnitPrice)));

		mapperCfg.CreateMap<Unversioned.Container.RecordFuel, _0630.Container.RecordFuel>()
		.ForMember(x => x.ParentContainer,   opt => opt.Ignore())
		.ForMember(x => x.Ep2Extensions,     opt => opt.Ignore())
		.ForMember(x => x.Price,             opt => opt.MapFrom(y => y.Price != null ? y.Price.Value : (long?) null  ))
		.ForMember(x => x.UnitPrice,         opt => opt.MapFrom(y => y.UnitPrice != null ? y.UnitPrice.Value : (long?) null));

		mapperCfg.CreateMap<_0630.Container.RecordShop, Unversioned.Container.RecordShop>()
		.ForMember(x => x.Price,             opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)));

		mapperCfg.CreateMap<Unversioned.Container.RecordShop, _0630.Container.RecordShop>()
		.ForMember(x => x.ParentContainer,   opt => opt.Ignore())
		.ForMember(x => x.Ep2Extensions,     opt => opt.Ignore())
		.ForMember(x => x.Price,             opt => opt.MapFrom(y => y.Price != null ? y.Price.Value : (long?) null));

		// Recurring records map back by name alone. The reverse map ignores only the two _0630
		// members.
		mapperCfg.CreateMap<_0630.Container.RecordRecurring, Unversioned.Container.RecordRecurring>();

		mapperCfg.CreateMap<Unversioned.Container.RecordRecurring, _0630.Container.RecordRecurring>()
			.ForMember(x => x.ParentContainer,   opt=> opt.Ignore())
			.ForMember(x => x.Ep2Extensions,     opt=> opt.Ignore());
		}
	}
}
