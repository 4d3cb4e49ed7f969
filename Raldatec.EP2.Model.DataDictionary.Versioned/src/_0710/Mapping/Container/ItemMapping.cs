/*
 * Registers AutoMapper maps both ways between the versioned Item and Unversioned.Container.Item.
 * Toward the unversioned type, each raw amount becomes an amount object built by
 * Ep2ContainerAmountConverter. Toward the versioned type, those objects are flattened back into
 * raw long values plus exponent fields. The maps take effect only once a mapper configuration is
 * built from the expression passed in.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    /// <summary>
    /// Defines the object mapping between Versioned.Container.Item and Unversioned.Container.Item class.
    /// </summary>
    public static class ItemMapping
    {
        /// <summary>
        /// Adds both maps to the given configuration expression and returns nothing.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // For each amount, Convert receives the whole source item as well as the raw value; if
            // it returns null, Create builds the object from the raw value and an exponent
            // instead. ItemTax uses ItemTaxExponent. ItemUnitPrice, ItemUnitPriceDiscount and
            // ItemUnitPriceGross all use ItemUnitPriceExponent. ItemAmount, ItemGrossAmount and
            // ItemDiscountAmount pass no exponent.
            mapperCfg.CreateMap<Item, Unversioned.Container.Item>()
                .ForMember(dst => dst.ItemAmount, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.ItemAmount, false) ?? Ep2ContainerAmountConverter.Create(src.ItemAmount, null, null)))
                .ForMember(dst => dst.ItemGrossAmount, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.ItemGrossAmount, false) ?? Ep2ContainerAmountConverter.Create(src.ItemGrossAmount, null, null)))
                .ForMember(dst => dst.ItemTax, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.ItemTax, null, src.ItemTaxExponent, false) ?? Ep2ContainerAmountConverter.Create(src.ItemTax, null, src.ItemTaxExponent)))
                .ForMember(dst => dst.ItemUnitPrice, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.ItemUnitPrice, null, src.ItemUnitPriceExponent, false) ?? Ep2ContainerAmountConverter.Create(src.ItemUnitPrice, null, src.ItemUnitPriceExponent)))
                .ForMember(dst => dst.ItemUnitPriceDiscount, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.ItemUnitPriceDiscount, null, src.ItemUnitPriceExponent, false) ?? Ep2ContainerAmountConverter.Create(src.ItemUnitPriceDiscount, null, src.ItemUnitPriceExponent)))
                .ForMember(dst => dst.ItemUnitPriceGross, opt => opt.MapFrom((src) => Ep2ContainerAmountConverter.Convert(src, src.ItemUnitPriceGross, null, src.ItemUnitPriceExponent, false) ?? Ep2ContainerAmountConverter.Create(src.ItemUnitPriceGross, null, src.ItemUnitPriceExponent)))
                .ForMember(dst => dst.ItemDiscountAmount, opt => opt.MapFrom((src) => Ep2ContainerAmountConverter.Convert(src, src.ItemDiscountAmount, false) ?? Ep2ContainerAmountConverter.Create(src.ItemDiscountAmount, null, null)));

            // A null amount object maps to a null long; otherwise its Value is copied. Only
            // ItemUnitPrice and ItemTax write their CurrencyExponent back. So if ItemUnitPrice has
            // exponent 2 and ItemUnitPriceGross has exponent 3, a round trip rebuilds the gross
            // price with exponent 2. ParentContainer and Ep2Extensions are ignored and not set by
            // this map.
            mapperCfg.CreateMap<Unversioned.Container.Item, Item>()
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(x => x.ItemUnitPriceExponent, opt => opt.MapFrom(src => src.ItemUnitPrice != null ? (short?)src.ItemUnitPrice.CurrencyExponent : (short?)null))
                .ForMember(x => x.ItemDiscountAmount, opt => opt.MapFrom(src => src.ItemDiscountAmount != null ? (long?)src.ItemDiscountAmount.Value : null))
                .ForMember(x => x.ItemGrossAmount, opt => opt.MapFrom(src => src.ItemGrossAmount != null ? (long?)src.ItemGrossAmount.Value : null))
                .ForMember(x => x.ItemUnitPrice, opt => opt.MapFrom(src => src.ItemUnitPrice != null ? (long?)src.ItemUnitPrice.Value : null))
                .ForMember(x => x.ItemUnitPriceDiscount, opt => opt.MapFrom(src => src.ItemUnitPriceDiscount != null ? (long?)src.ItemUnitPriceDiscount.Value : null))
                .ForMember(x => x.ItemUnitPriceGross, opt => opt.MapFrom(src => src.ItemUnitPriceGross != null ? (long?)src.ItemUnitPriceGross.Value : null))
                .ForMember(x => x.ItemAmount, opt => opt.MapFrom(src => src.ItemAmount != null ? (long?)src.ItemAmount.Value : null))
                .ForMember(x => x.ItemTax, opt => opt.MapFrom(src => src.ItemTax != null ? (long?)src.ItemTax.Value : null))
                .ForMember(x => x.ItemTaxExponent, opt => opt.MapFrom(src => src.ItemTax != null ? (short?)(src.ItemTax.CurrencyExponent) : null))
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); });
        }
    }
}
