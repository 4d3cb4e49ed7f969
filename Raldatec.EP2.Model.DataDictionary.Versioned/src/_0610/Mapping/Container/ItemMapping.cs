/*
 * Registers two AutoMapper maps for a container item: from the 0610 versioned shape to the
 * unversioned shape and back. Going forward, raw numeric amounts become Amount objects. Coming
 * back, those objects are flattened again to nullable longs plus a unit price exponent. Both maps
 * are added to the same configuration expression passed in by the caller.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    /// <summary>
    /// The container item mapping.
    /// </summary>
    public static class ItemMapping
    {
        /// <summary>
        /// Creates the mapping.
        /// </summary>
        /// <param name="mapperCfg">
        /// The <see cref="MapperConfigurationExpression"/> instance.
        /// </param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each amount first tries Ep2ContainerAmountConverter.Convert. Only if that returns
            // null does a fallback run: ItemAmount gets a bare Amount holding just Value, while
            // unit price and discount go through Create, and only unit price passes its exponent.
            // Gross, unit price discount, unit price gross and tax are ignored, so they keep their
            // destination defaults.
            mapperCfg.CreateMap<DataDictionary.Versioned._0610.Container.Item, Unversioned.Container.Item>()
                .ForMember(dst => dst.ItemAmount, opt => opt.MapFrom(src =>
                    Ep2ContainerAmountConverter.Convert(src, src.ItemAmount, false) ??
                    new Unversioned.Amount { Value = src.ItemAmount }))
                .ForMember(
                    dst => dst.ItemGrossAmount, 
                    opt => opt.Ignore())
                .ForMember(dst => dst.ItemUnitPrice, opt => opt.MapFrom(src =>
                    Ep2ContainerAmountConverter.Convert(
                        src,
                        src.ItemUnitPrice,
                        null,
                        src.ItemUnitPriceExponent,
                        false) ??
                    Ep2ContainerAmountConverter.Create(
                        src.ItemUnitPrice,
                        null,
                        src.ItemUnitPriceExponent)))
                .ForMember(dst => dst.ItemDiscountAmount, opt => opt.MapFrom(src =>
                    Ep2ContainerAmountConverter.Convert(src, src.ItemDiscountAmount, false) ??
                    Ep2ContainerAmountConverter.Create(src.ItemDiscountAmount, null, null)))
                .ForMember(dst => dst.ItemUnitPriceDiscount, opt => opt.Ignore())
                .ForMember(dst => dst.ItemUnitPriceGross, opt => opt.Ignore())
                .ForMember(dst => dst.ItemTax, opt => opt.Ignore());

            // Every Amount is reduced to its Value, and a null Amount stays null. The exponent
            // comes only from ItemUnitPrice, so it is null when there is no unit price. For
            // example, a unit price with Value 1250 and CurrencyExponent 2 gives ItemUnitPrice
            // 1250 and ItemUnitPriceExponent 2. ParentContainer and Ep2Extensions are ignored.
            mapperCfg.CreateMap<Unversioned.Container.Item, DataDictionary.Versioned._0610.Container.Item>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.ItemUnitPriceExponent, opt => opt.MapFrom(src => src.ItemUnitPrice != null
                    ? (short?) src.ItemUnitPrice.CurrencyExponent
                    : null))
                .ForMember(x => x.ItemDiscountAmount, opt => opt.MapFrom(src => src.ItemDiscountAmount == null
                    ? null
                    : (long?) src.ItemDiscountAmount.Value))
                .ForMember(x => x.ItemUnitPrice, opt => opt.MapFrom(src => src.ItemUnitPrice == null
                    ? null
                    : (long?) src.ItemUnitPrice.Value))
                .ForMember(x => x.ItemAmount, opt => opt.MapFrom(src => src.ItemAmount == null
                    ? null
                    : (long?) src.ItemAmount.Value))
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
