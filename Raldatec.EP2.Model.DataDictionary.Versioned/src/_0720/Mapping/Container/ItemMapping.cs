using AutoMapper;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Amount = Raldatec.EP2.Model.DataDictionary.Unversioned.Amount;
using UnversionedContainerItem = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.Item;
using VersionedContainerItem = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container.Item;
using VersionedContainerItemConverter = Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter.Ep2ContainerAmountConverter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
  /// <summary>
  /// Automapper configuration for mapping Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container.Item to Raldatec.EP2.Model.DataDictionary.Unversioned.Container.Item and vice versa.
  /// </summary>
  public static class ItemMapping
  {
    /// <summary>
    /// Creates the automapper configuration for the previously provided type mappings.
    /// </summary>
    /// <param name="mapperCfg">The automapper configuration for the type mappings.</param>
    public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
    {
      //versioned => unversioned
      mapperCfg.CreateMap<VersionedContainerItem, UnversionedContainerItem>()
               .ForMember(dst => dst.ItemAmount, opt => opt.MapFrom(src => VersionedContainerItemConverter.Convert(src, src.ItemAmount, false)
                                                                                  ??
                                                                                  VersionedContainerItemConverter.Create(src.ItemAmount, null, null)))
               .ForMember(dst => dst.ItemGrossAmount, opt => opt.MapFrom(src => VersionedContainerItemConverter.Convert(src, src.ItemGrossAmount, false)
                                                                                      ??
                                                                                      VersionedContainerItemConverter.Create(src.ItemGrossAmount, null, null)))
               .ForMember(dst => dst.ItemTax, opt => opt.MapFrom(src => VersionedContainerItemConverter.Convert(src, src.ItemTax, null, src.ItemTaxExponent, false)
                                                                          ??
                                                                          VersionedContainerItemConverter.Create(src.ItemTax, null, src.ItemTaxExponent)))
               .ForMember(dst => dst.ItemUnitPrice, opt => opt.MapFrom(src => VersionedContainerItemConverter.Convert(src, src.ItemUnitPrice, null, src.ItemUnitPriceExponent, false)
                                                                                  ??
                                                                                  VersionedContainerItemConverter.Create(src.ItemUnitPrice, null, src.ItemUnitPriceExponent)))
               .ForMember(dst => dst.ItemUnitPriceDiscount, opt => opt.MapFrom(src => VersionedContainerItemConverter.Convert(src, src.ItemUnitPriceDiscount, null, src.ItemUnitPriceExponent, false)
                                                                                        ??
                                                                                        VersionedContainerItemConverter.Create(src.ItemUnitPriceDiscount, null, src.ItemUnitPriceExponent)))
               .ForMember(dst => dst.ItemUnitPriceGross, opt => opt.MapFrom(src => VersionedContainerItemConverter.Convert(src, src.ItemUnitPriceGross, null, src.ItemUnitPriceExponent, false)
                                                                                      ??
                                                                                      VersionedContainerItemConverter.Create(src.ItemUnitPriceGross, null, src.ItemUnitPriceExponent)))
               .ForMember(dst => dst.ItemDiscountAmount, opt => opt.MapFrom(src => VersionedContainerItemConverter.Convert(src, src.ItemDiscountAmount, false)
                                                                                         ??
                                                                                         VersionedContainerItemConverter.Create(src.ItemDiscountAmount, null, null)));

      //unversioned to versioned
      mapperCfg.CreateMap<UnversionedContainerItem, VersionedContainerItem>()
               .ForMember(x => x.ParentContainer, opt => opt.Ignore())
               .ForMember(x => x.ItemUnitPriceExponent, opt => opt.MapFrom(src => src.ItemUnitPrice != null ? (short?)src.ItemUnitPrice.CurrencyExponent : null))
               .ForMember(x => x.ItemDiscountAmount, opt => opt.MapFrom(src => src.ItemDiscountAmount != null ? (long?)src.ItemDiscountAmount.Value : null))
               .ForMember(x => x.ItemGrossAmount, opt => opt.MapFrom(src => src.ItemGrossAmount != null ? (long?)src.ItemGrossAmount.Value : null))
               .ForMember(x => x.ItemUnitPrice, opt => opt.MapFrom(src => src.ItemUnitPrice != null ? (long?)src.ItemUnitPrice.Value : null))
               .ForMember(x => x.ItemUnitPriceDiscount, opt => opt.MapFrom(src => src.ItemUnitPriceDiscount !=null ? (long?)src.ItemUnitPriceDiscount.Value : null))
               .ForMember(x => x.ItemUnitPriceGross, opt => opt.MapFrom(src => src.ItemUnitPriceGross != null ? (long?)src.ItemUnitPriceGross.Value : null))
               .ForMember(x => x.ItemAmount, opt => opt.MapFrom(src => src.ItemAmount != null ? (long?)src.ItemAmount.Value : null))
               .ForMember(x => x.ItemTax, opt => opt.MapFrom(src => src.ItemTax != null ? (long?)src.ItemTax.Value : null))
               .ForMember(x => x.ItemTaxExponent, opt => opt.MapFrom(src => src.ItemTax != null ? (short?)src.ItemTax.CurrencyExponent : null))
               .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
    }
  }
}
