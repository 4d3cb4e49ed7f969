/*
 * Registers AutoMapper maps between the aliased E and D item types in both directions. From E to
 * D, each raw amount becomes an amount object built from the value and, for tax and unit-price
 * fields, a stored exponent. From D to E, those objects are flattened back to raw longs and short
 * exponents. CreateMap must run on the configuration before a mapper is built from it.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;
using E = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container.Item;
using D = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.Item;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    /// <summary>
    /// Holds no state, so the same registration can be applied to any configuration expression.
    /// </summary>
    public static class ItemMapping
    {
        /// <summary>
        /// Adds the maps to the given configuration only; nothing is validated or compiled here.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each amount first tries Convert with the whole source item; if that returns null,
            // Create builds the object from the raw value with a null second argument.
            // ItemUnitPrice, ItemUnitPriceDiscount and ItemUnitPriceGross all share
            // ItemUnitPriceExponent, ItemTax uses ItemTaxExponent, and the other amounts pass no
            // exponent.
            mapperCfg.CreateMap<E, D>()
                .ForMember(dst => dst.ItemAmount, opt => opt.MapFrom(src =>
                            Ep2ContainerAmountConverter.Convert(src, src.ItemAmount, false) ?? Ep2ContainerAmountConverter.Create(src.ItemAmount, null, null)))
                .ForMember(dst => dst.ItemGrossAmount, opt => opt.MapFrom(src =>
                            Ep2ContainerAmountConverter.Convert(src, src.ItemGrossAmount, false) ?? Ep2ContainerAmountConverter.Create(src.ItemGrossAmount, null, null)))
                .ForMember(dst => dst.ItemTax, opt => opt.MapFrom(src =>
                            Ep2ContainerAmountConverter.Convert(src, src.ItemTax, null, src.ItemTaxExponent, false) ?? Ep2ContainerAmountConverter.Create(src.ItemTax, null, src.ItemTaxExponent)))
                .ForMember(dst => dst.ItemUnitPrice, opt => opt.MapFrom(src =>
                            Ep2ContainerAmountConverter.Convert(src, src.ItemUnitPrice, null, src.ItemUnitPriceExponent, false) ?? Ep2ContainerAmountConverter.Create(src.ItemUnitPrice, null, src.ItemUnitPriceExponent)))
                .ForMember(dst => dst.ItemUnitPriceDiscount, opt => opt.MapFrom(src =>
                            Ep2ContainerAmountConverter.Convert(src, src.ItemUnitPriceDiscount, null, src.ItemUnitPriceExponent, false) ?? Ep2ContainerAmountConverter.Create(src.ItemUnitPriceDiscount, null, src.ItemUnitPriceExponent)))
                .ForMember(dst => dst.ItemUnitPriceGross, opt => opt.MapFrom(src =>
                            Ep2ContainerAmountConverter.Convert(src, src.ItemUnitPriceGross, null, src.ItemUnitPriceExponent, false) ?? Ep2ContainerAmountConverter.Create(src.ItemUnitPriceGross, null, src.ItemUnitPriceExponent)))
                .ForMember(dst => dst.ItemDiscountAmount, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.ItemDiscountAmount, false) ?? Ep2ContainerAmountConverter.Create(src.ItemDiscountAmount, null, null)));

            // Null amount objects map to null longs. Exponents are read only from ItemUnitPrice
            // and ItemTax: a unit price with Value 1999 and CurrencyExponent 2 yields
            // ItemUnitPrice 1999 and ItemUnitPriceExponent 2, while a null unit price leaves the
            // exponent null even if gross or discount unit prices are set. ParentContainer and
            // Ep2Extensions are never filled by this map.
            mapperCfg.CreateMap<D, E>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x=>x.ItemUnitPriceExponent,op=>op.MapFrom(src=>src.ItemUnitPrice!=null?(short)src.ItemUnitPrice.CurrencyExponent:(short?)null))
                .ForMember(x=>x.ItemDiscountAmount,op=>op.MapFrom(src=>src.ItemDiscountAmount!=null?src.ItemDiscountAmount.Value:(long?)null))
                .ForMember(x=>x.ItemGrossAmount,op=>op.MapFrom(src=>src.ItemGrossAmount!=null?src.ItemGrossAmount.Value:(long?)null))
                .ForMember(x=>x.ItemUnitPrice,op=>op.MapFrom(src=>src.ItemUnitPrice!=null?src.ItemUnitPrice.Value:(long?)null))
                .ForMember(x=>x.ItemUnitPriceDiscount,op=>op.MapFrom(src=>src.ItemUnitPriceDiscount!=null?src.ItemUnitPriceDiscount.Value:(long?)null))
                .ForMember(x=>x.ItemUnitPriceGross,op=>op.MapFrom(src=>src.ItemUnitPriceGross!=null?src.ItemUnitPriceGross.Value:(long?)null))
                .ForMember(x=>x.ItemAmount,op=>op.MapFrom(src=>src.ItemAmount!=null?src.ItemAmount.Value:(long?)null))
                .ForMember(x=>x.ItemTax,op=>op.MapFrom(src=>src.ItemTax!=null?src.ItemTax.Value:(long?)null))
                .ForMember(x=>x.ItemTaxExponent,op=>op.MapFrom(src=>src.ItemTax!=null?(short)src.ItemTax.CurrencyExponent:(short?)null))
                .ForMember(x=>x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
