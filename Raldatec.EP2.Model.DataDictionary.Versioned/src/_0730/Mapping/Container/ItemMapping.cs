/*
 * Translates container items between the unversioned model and the 0730 versioned model with
 * AutoMapper, one map in each direction. Going to the versioned model, amount objects are
 * flattened into nullable longs, and only two currency exponents are kept as separate fields.
 * Coming back, each amount is rebuilt through Ep2ContainerAmountConverter. The unit-price exponent
 * is reused for the unit price, unit-price discount and unit-price gross, and the tax exponent is
 * used for the tax.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public static class ItemMapping
    {
        /// <summary>
        /// Registers both maps on the supplied configuration, so it must run before that
        /// configuration is used to build a mapper.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Ep2Extensions and ParentContainer are ignored, so this map never fills them. Each
            // amount maps to its Value, or null when the source amount is absent. Only
            // ItemUnitPrice and ItemTax contribute an exponent, cast to short?. For example, a
            // unit price with Value 1250 and CurrencyExponent 2 yields ItemUnitPrice 1250 and
            // ItemUnitPriceExponent 2.
            mapperCfg.CreateMap<Unversioned.Container.Item, Versioned._0730.Container.Item>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.ItemUnitPriceExponent, opt => opt.MapFrom(src => (src.ItemUnitPrice != null)
                    ? (short?) (short) src.ItemUnitPrice.CurrencyExponent
                    : (short?) null))
                .ForMember(x => x.ItemDiscountAmount, opt => opt.MapFrom(src => (src.ItemDiscountAmount != null)
                    ? src.ItemDiscountAmount.Value
                    : (long?) null))
                .ForMember(x => x.ItemGrossAmount, opt => opt.MapFrom(src => (src.ItemGrossAmount != null)
                    ? src.ItemGrossAmount.Value
                    : (long?) null))
                .ForMember(x => x.ItemUnitPrice, opt => opt.MapFrom(src => (src.ItemUnitPrice != null)
                    ? src.ItemUnitPrice.Value
                    : (long?) null))
                .ForMember(x => x.ItemUnitPriceDiscount, opt => opt.MapFrom(src => (src.ItemUnitPriceDiscount != null)
                    ? src.ItemUnitPriceDiscount.Value
                    : (long?) null))
                .ForMember(x => x.ItemUnitPriceGross, opt => opt.MapFrom(src => (src.ItemUnitPriceGross != null)
                    ? src.ItemUnitPriceGross.Value
                    : (long?) null))
                .ForMember(x => x.ItemAmount, opt => opt.MapFrom(src => (src.ItemAmount != null)
                    ? src.ItemAmount.Value
                    : (long?) null))
                .ForMember(x => x.ItemTax, opt => opt.MapFrom(src => (src.ItemTax != null)
                    ? src.ItemTax.Value
                    : (long?) null))
                .ForMember(x => x.ItemTaxExponent, opt => opt.MapFrom(src => (src.ItemTax != null)
                    ? (short?) (short) src.ItemTax.CurrencyExponent
                    : (short?) null));

            // Each amount is first passed to Convert. When Convert returns null, Create builds the
            // amount from the raw long and the matching exponent. ItemAmount, ItemGrossAmount and
            // ItemDiscountAmount pass no exponent, while the three unit-price fields all share
            // ItemUnitPriceExponent.
            mapperCfg.CreateMap<Versioned._0730.Container.Item, Unversioned.Container.Item>()
                .ForMember(dst => dst.ItemAmount, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.ItemAmount, false) ?? Ep2ContainerAmountConverter.Create(src.ItemAmount, null, null)))
                .ForMember(dst => dst.ItemGrossAmount, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.ItemGrossAmount, false) ?? Ep2ContainerAmountConverter.Create(src.ItemGrossAmount, null, null)))
                .ForMember(dst => dst.ItemTax, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.ItemTax, null, src.ItemTaxExponent, false) ?? Ep2ContainerAmountConverter.Create(src.ItemTax, null, src.ItemTaxExponent)))
                .ForMember(dst => dst.ItemUnitPrice, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.ItemUnitPrice, null, src.ItemUnitPriceExponent, false) ?? Ep2ContainerAmountConverter.Create(src.ItemUnitPrice, null, src.ItemUnitPriceExponent)))
                .ForMember(dst => dst.ItemUnitPriceDiscount, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.ItemUnitPriceDiscount, null, src.ItemUnitPriceExponent, false) ?? Ep2ContainerAmountConverter.Create(src.ItemUnitPriceDiscount, null, src.ItemUnitPriceExponent)))
                .ForMember(dst => dst.ItemUnitPriceGross, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.ItemUnitPriceGross, null, src.ItemUnitPriceExponent, false) ?? Ep2ContainerAmountConverter.Create(src.ItemUnitPriceGross, null, src.ItemUnitPriceExponent)))
                .ForMember(dst => dst.ItemDiscountAmount, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.ItemDiscountAmount, false) ?? Ep2ContainerAmountConverter.Create(src.ItemDiscountAmount, null, null)));
        }
    }
}
