/*
 * Registers AutoMapper maps in both directions between the unversioned container types and their
 * 0730 counterparts: product records, the order reference and each record kind. Every map toward
 * 0730 ignores ParentContainer and Ep2Extensions, so those stay unset after mapping. Amounts
 * change shape across the boundary: toward 0730 an amount object becomes its nullable long Value,
 * and back again Ep2ContainerAmountConverter rebuilds it from the record and the raw number.
 */
using AutoMapper;
using AutoMapper.Configuration;
using SysContext = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using VerContext = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;

using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
	/// <summary>
	/// Mapping configuration for product records of version 0730.
	/// </summary>
	public static class ProductRecordsMapping
	{
		/// <summary>
		/// Adds all mapping configuration for this version.
		/// </summary>
		/// <param name="mapperCfg">Mapping configuration <see cref="MapperConfigurationExpression"/>.</param>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			#region MAPPING FROM UNVERSIONED OV24 TO 0730

			mapperCfg.CreateMap<SysContext.ProductRecords, VerContext.ProductRecords>()
				//Needs to be set by the caller of this mapping before calling AutoMapper
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				//No Values in sys...
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.RecordOrderReference, opt =>
				{
					// The source and target names differ by one letter, so convention matching
					// would not pair them and the reference would be left unmapped.
					opt.MapFrom(src => src.RecordsOrderReference);
				});

			// ParentContainer and Ep2Extensions are not ignored in this direction; they map by
			// name like the other members.
			mapperCfg.CreateMap<VerContext.ProductRecords, SysContext.ProductRecords>()
					.ForMember(x => x.RecordsOrderReference, opt =>
					{
						opt.MapFrom(src => src.RecordOrderReference);
					});

			// A null Price stays null; otherwise only its Value is kept, so an amount whose Value
			// is 1250 maps to 1250.
			mapperCfg.CreateMap<SysContext.RecordOrderReference, VerContext.RecordOrderReference>()
				//Set later at the ProductRecordsSerializer
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.Price, prop => prop.MapFrom(src => (src.Price != null) ? (long?)src.Price.Value : null))
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

			// The converter receives the whole source record as well as the raw long, so it has
			// more than the number to rebuild the amount from.
			mapperCfg.CreateMap<VerContext.RecordOrderReference, SysContext.RecordOrderReference>()
				.ForMember(x => x.Price, prop => prop.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)));

			//Record Mappings

			mapperCfg.CreateMap<VerContext.RecordAirline, SysContext.RecordAirline>();
			// Airline and flight leg members map purely by matching names.
			mapperCfg.CreateMap<SysContext.RecordAirline, VerContext.RecordAirline>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

			mapperCfg.CreateMap<VerContext.FlightLeg, SysContext.FlightLeg>();
			mapperCfg.CreateMap<SysContext.FlightLeg, VerContext.FlightLeg>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

			// Fuel carries two amounts, and each is converted separately with the same record
			// passed as context.
			mapperCfg.CreateMap<VerContext.RecordFuel, SysContext.RecordFuel>()
				.ForMember(x => x.Price, prop => prop.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)))
				.ForMember(x => x.UnitPrice, prop => prop.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.UnitPrice)))
				;
			mapperCfg.CreateMap<SysContext.RecordFuel, VerContext.RecordFuel>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.Price, prop => prop.MapFrom(src => (src.Price != null) ? (long?)src.Price.Value : null))
				.ForMember(x => x.UnitPrice, prop => prop.MapFrom(src => (src.UnitPrice != null) ? (long?)src.UnitPrice.Value : null));

			// Shop has a single Price converted the same way as on the order reference.
			mapperCfg.CreateMap<VerContext.RecordShop, SysContext.RecordShop>()
				.ForMember(x => x.Price, prop => prop.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)));
			mapperCfg.CreateMap<SysContext.RecordShop, VerContext.RecordShop>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.Price, prop => prop.MapFrom(src => (src.Price != null) ? (long?)src.Price.Value : null));

			// Recurring records have no amount members configured here.
			mapperCfg.CreateMap<VerContext.RecordRecurring, SysContext.RecordRecurring>();
			mapperCfg.CreateMap<SysContext.RecordRecurring, VerContext.RecordRecurring>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
			#endregion
		}
	}
}
