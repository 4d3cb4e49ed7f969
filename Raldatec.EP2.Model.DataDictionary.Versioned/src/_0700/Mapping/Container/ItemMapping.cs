/*
 * Registers two AutoMapper maps between the versioned 0700 container Item and the unversioned
 * Item, one for each direction. Going to the unversioned side, each raw amount becomes an amount
 * object: `Ep2ContainerAmountConverter.Convert` is tried first with the whole source item as
 * context, and `Create` is used only when `Convert` returns null. Going back, each amount object
 * is reduced to its nullable `Value`, and two exponent fields are rebuilt from `CurrencyExponent`.
 * Both maps must be registered on the same configuration before it is built.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
	using System;
	using AutoMapper;
	using AutoMapper.Configuration;
	using Common;
	using Versioned.Mapping.Converter;
	using Unversioned.Container;
	using VCommon = Versioned.Common;
	using Model = Versioned._0700.Container.Item;

	/// <summary>
	/// Maps the source version of the Item type onto its unversioned pendant.
	/// <para/>
	/// Defines this mapping in C# instead of the more readable and informal XML
	/// syntax because we need to reference some helper methods in order to
	/// overcome AutoMapper's type-rigidity.
	/// </summary>
	public static class ItemMapping
	{
		/// <summary>
		/// Defines all property level member mappings.
		/// </summary>
		/// <param name="mapperCfg">
		/// AutoMapper configuration object.
		/// </param>
		public static void CreateMap(
			MapperConfigurationExpression mapperCfg)
		{
			// ItemAmount, ItemGrossAmount and ItemDiscountAmount use the three-argument `Convert`
			// and pass no exponent to `Create`. ItemTax passes ItemTaxExponent. ItemUnitPrice,
			// ItemUnitPriceDiscount and ItemUnitPriceGross all pass ItemUnitPriceExponent, since
			// the versioned model has no exponent of their own. A field changed here usually needs
			// its counterpart changed in the reverse map below.
			mapperCfg.CreateMap<Model, Item>()
				.ForMember(
					dst => dst.ItemAmount,
					opt => opt.MapFrom(
						src =>
							Ep2ContainerAmountConverter.Convert(
								src,
								src.ItemAmount,
								false)
							?? Ep2ContainerAmountConverter.Create(
								src.ItemAmount,
								null,
								null)))
				.ForMember(
					dst => dst.ItemGrossAmount,
					opt => opt.MapFrom(
						src =>
							Ep2ContainerAmountConverter.Convert(
								src,
								src.ItemGrossAmount,
								false)
							?? Ep2ContainerAmountConverter.Create(
								src.ItemGrossAmount,
								null,
								null)))
				.ForMember(
					dst => dst.ItemTax,
					opt => opt.MapFrom(
						src =>
							Ep2ContainerAmountConverter.Convert(
								src,
								src.ItemTax,
								null,
								src.ItemTaxExponent,
								false)
							?? Ep2ContainerAmountConverter.Create(
								src.ItemTax,
								null,
								src.ItemTaxExponent)))
				.ForMember(
					dst => dst.ItemUnitPrice,
					opt => opt.MapFrom(
						src =>
							Ep2ContainerAmountConverter.Convert(
								src,
								src.ItemUnitPrice,
								null,
								src.ItemUnitPriceExponent,
								false)
							?? Ep2ContainerAmountConverter.Create(
								src.ItemUnitPrice,
								null,
								src.ItemUnitPriceExponent)))
				.ForMember(
					dst => dst.ItemUnitPriceDiscount,
					opt => opt.MapFrom(
						src =>
							Ep2ContainerAmountConverter.Convert(
								src,
								src.ItemUnitPriceDiscount,
								null,
								src.ItemUnitPriceExponent,
								false)
							?? Ep2ContainerAmountConverter.Create(
								src.ItemUnitPriceDiscount,
								null,
								src.ItemUnitPriceExponent)))
				.ForMember(
					dst => dst.ItemUnitPriceGross,
					opt => opt.MapFrom(
						src =>
							Ep2ContainerAmountConverter.Convert(
								src,
								src.ItemUnitPriceGross,
								null,
								src.ItemUnitPriceExponent,
								false)
							?? Ep2ContainerAmountConverter.Create(
								src.ItemUnitPriceGross,
								null,
								src.ItemUnitPriceExponent)))
				.ForMember(
					dst => dst.ItemDiscountAmount,
					opt => opt.MapFrom(
						src =>
							Ep2ContainerAmountConverter.Convert(
								src,
								src.ItemDiscountAmount,
								false)
							?? Ep2ContainerAmountConverter.Create(
								src.ItemDiscountAmount,
								null,
								null)));

			// ParentContainer and Ep2Extensions are ignored, so AutoMapper leaves them as the
			// destination already holds them. Each amount maps to its `Value`, or to null when the
			// object is null. Only ItemUnitPriceExponent and ItemTaxExponent are written back.
			// ItemUnitPriceExponent comes from ItemUnitPrice alone: an item with
			// ItemUnitPriceGross set but ItemUnitPrice null gets a null exponent. For example, a
			// non-null ItemUnitPrice with CurrencyExponent 2 gives `(short)2`. The exponents of
			// the other amount objects have no versioned field to go to, so only their values
			// survive the round trip.
			mapperCfg.CreateMap<Item, Model>()
				.ForMember(
					dst => dst.ParentContainer,
					opt => opt.Ignore())
				.ForMember(
					dst => dst.ItemUnitPriceExponent,
					opt => opt.MapFrom(
						src =>
							src.ItemUnitPrice != null
								? (short)src.ItemUnitPrice.CurrencyExponent
								: (short?)null))
				.ForMember(
					dst => dst.ItemDiscountAmount,
					opt => opt.MapFrom(
						src =>
							src.ItemDiscountAmount != null
								? src.ItemDiscountAmount.Value
								: (long?)null))
				.ForMember(
					dst => dst.ItemGrossAmount,
					opt => opt.MapFrom(
						src =>
							src.ItemGrossAmount != null
								? src.ItemGrossAmount.Value
								: (long?)null))
				.ForMember(
					dst => dst.ItemUnitPrice,
					opt => opt.MapFrom(
						src =>
							src.ItemUnitPrice != null
								? src.ItemUnitPrice.Value
								: (long?)null))
				.ForMember(
					dst => dst.ItemUnitPriceDiscount,
					opt => opt.MapFrom(
						src =>
							src.ItemUnitPriceDiscount != null
								? src.ItemUnitPriceDiscount.Value
								: (long?)null))
				.ForMember(
					dst => dst.ItemUnitPriceGross,
					opt => opt.MapFrom(
						src =>
							src.ItemUnitPriceGross != null
								? src.ItemUnitPriceGross.Value
								: (long?)null))
				.ForMember(
					dst => dst.ItemAmount,
					opt => opt.MapFrom(
						src =>
							src.ItemAmount != null
								? src.ItemAmount.Value
								: (long?)null))
				.ForMember(
					dst => dst.ItemTax,
					opt => opt.MapFrom(
						src =>
							src.ItemTax != null
								? src.ItemTax.Value
								: (long?)null))
				.ForMember(
					dst => dst.ItemTaxExponent,
					opt => opt.MapFrom(
						src =>
							src.ItemTax != null
								? (short)src.ItemTax.CurrencyExponent
								: (short?)null))
				.ForMember(
					x => x.Ep2Extensions,
					opt => opt.Ignore());
		}
	}
}
