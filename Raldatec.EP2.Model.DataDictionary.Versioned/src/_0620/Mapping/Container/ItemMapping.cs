/*
 * Registers two AutoMapper maps between the 0620 container item and the unversioned item. Going to
 * the unversioned form, amounts pass through Ep2ContainerAmountConverter, and when it returns null
 * an amount is built directly from the raw value. Going back, amount objects are flattened to
 * their raw Value, or null when absent.
 */
using System.Text;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using V0620 = Raldatec.EP2.Model.DataDictionary.Versioned._0620;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
	public static class ItemMapping
	{
		/// <summary>
		/// Both maps are added to the same configuration expression, so it must run before that
		/// configuration is turned into a mapper.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// The ItemAmount fallback sets only Value. The unit price fallback also carries
			// ItemUnitPriceExponent, and the discount fallback passes no exponent.
			mapperCfg.CreateMap<V0620.Container.Item, Unversioned.Container.Item>()
				.ForMember(dst => dst.ItemAmount, opt =>
					opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.ItemAmount, false) ?? new Unversioned.Amount { Value = src.ItemAmount }))
				.ForMember(dst => dst.ItemGrossAmount, opt =>
					opt.Ignore())
				.ForMember(dst => dst.ItemUnitPrice, opt =>
					opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.ItemUnitPrice, null, src.ItemUnitPriceExponent, false) ?? Ep2ContainerAmountConverter.Create(src.ItemUnitPrice, null, src.ItemUnitPriceExponent)))
				.ForMember(dst => dst.ItemUnitPriceDiscount, opt =>
					opt.Ignore())
				.ForMember(dst => dst.ItemUnitPriceGross, opt =>
					opt.Ignore())
				.ForMember(dst => dst.ItemDiscountAmount, opt =>
					opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.ItemDiscountAmount, false) ?? Ep2ContainerAmountConverter.Create(src.ItemDiscountAmount, null, null)))
				.ForMember(dst => dst.ItemTax, opt =>
					opt.Ignore())
			;

			// ParentContainer and Ep2Extensions are ignored, so a reverse-mapped item has no
			// parent link.
			mapperCfg.CreateMap<Unversioned.Container.Item, V0620.Container.Item>()
				.ForMember(dst => dst.ParentContainer, opt =>
					opt.Ignore())
				.ForMember(dst => dst.ItemUnitPriceExponent, opt =>
					opt.MapFrom(src => src.ItemUnitPrice != null ? (short?)src.ItemUnitPrice.CurrencyExponent : null))
				.ForMember(dst => dst.ItemDiscountAmount, opt =>
					opt.MapFrom(src => src.ItemDiscountAmount != null ? (long?)src.ItemDiscountAmount.Value : null))
				.ForMember(dst => dst.ItemUnitPrice, opt =>
					opt.MapFrom(src => src.ItemUnitPrice != null ? (long?)src.ItemUnitPrice.Value : null))
				.ForMember(dst => dst.ItemAmount, opt =>
					opt.MapFrom(src => src.ItemAmount != null ? (long?)src.ItemAmount.Value : null))
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
			;
		}
	}
}
